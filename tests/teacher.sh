as visitor
req /Teacher
redirects "teacher dashboard without a session goes home" /

login omar tpw
req /Teacher
contains "teacher dashboard has the upload form" 'action="/Teacher/Save"'
req /Teacher/CreateClass
contains "create-class form posts to saveClass" 'action="/Teacher/saveClass"'
req /Teacher/saveClass -d "className=Chemistry&description=Atoms"
redirects "saveClass goes to the dashboard" /Teacher
req /Student/Search -d className=hemis
contains "a created class is found" Chemistry

printf 'homework one' > "$tmp/hw1.txt"
req /Teacher/Save -F name=week1 -F type=Assignments -F "file=@$tmp/hw1.txt"
is_status "upload answers the dashboard" 200
req /Files/Assignments/hw1.txt
contains "uploaded file is served at its path" "homework one"
req /Teacher/Assignments
contains "teacher lists the upload" week1
req /Teacher/Lectures
lacks "upload is not among other types" week1
req /Teacher/Announcements
is_status "teacher announcements" 200
req /Teacher/Questions
is_status "teacher questions" 200
req /Teacher/Save -F name=evil -F type=../.. -F "file=@$tmp/hw1.txt;filename=evil.txt"
is_status "a type out of Files/ is refused" 400
[ ! -e "$tmp/evil.txt" ]
result $? "a type out of Files/ stores nothing"

login sara newpw
req /Student/Assignments
contains "student of the class lists the upload" week1
req "/Student/changeClass?cid=2"
req /Student/Assignments
lacks "another class does not list the upload" week1
