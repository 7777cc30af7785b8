#!/usr/bin/env bash
# Builds Madrasa, serves a fresh copy of the site (schema plus tests/seed.sql) on free local ports
# and runs the curl checks in tests/*.sh against it.
set -u
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/src/Madrasa.csproj" -nologo -v q || exit 1
tmp=$(mktemp -d)
mkdir -p "$tmp/site/App_Data"
cp -r "$root/src/bin" "$root/src/Views" "$root/src/Global.asax" "$root/src/Web.config" "$tmp/site/"
cat "$root/src/App_Data/Database1.sql" "$root/tests/seed.sql" | sqlite3 "$tmp/site/App_Data/Database1.sqlite"
port=18080
while (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null || (exec 3<>/dev/tcp/127.0.0.1/$((port + 1))) 2>/dev/null; do
  port=$((port + 2))
done
base=http://127.0.0.1:$port
SITE=$tmp/site PORT=$port bash "$root/start.sh" > "$tmp/server.log" 2>&1 &
server=$!
for i in $(seq 120); do curl -sf -o /dev/null "$base/" && break; sleep 1; done

pass=0
fail=0
jar=$tmp/anonymous.jar
req() { local path=$1; shift; curl -s -b "$jar" -c "$jar" -o "$tmp/body" -w '%{http_code} %{redirect_url}' "$@" "$base$path" > "$tmp/meta"; read -r status location < "$tmp/meta"; body=$(cat "$tmp/body"); }
result() { if [ "$1" = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAILED: $2 (status $status, location $location)"; fi; }
is_status() { [ "$status" = "$2" ]; result $? "$1"; }
redirects() { [ "${location#$base}" = "$2" ]; result $? "$1"; }
contains() { [[ "$body" == *"$2"* ]]; result $? "$1"; }
lacks() { [[ "$body" != *"$2"* ]]; result $? "$1"; }
as() { jar=$tmp/$1.jar; }
token() { req "$1"; tok=$(sed -n 's/.*name="__RequestVerificationToken" type="hidden" value="\([^"]*\)".*/\1/p' "$tmp/body"); }
login() { as "$1"; req /Home/validateUser -d "username=$1&password=$2"; }

for t in "$root"/tests/*.sh; do . "$t"; done

kill $server
wait $server
rm -rf "$tmp"
echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
