req /
is_status "home page answers" 200
contains "home page links to sign-up" "/Home/Signup"

req /Home/Save -d "username=zaid&password=zpw&type=student&phoneNo=555&firstName=Zaid&lastName=Malik"
redirects "sign-up goes home" /
req "/Home/CheckUserName?Name=zaid"
contains "signed-up name is taken" true
req "/Home/CheckUserName?Name=nobody"
contains "unknown name is free" false

req /Home/Signup
contains "sign-up page posts to Save" 'action="/Home/Save"'
req /Home/Save -d "username=nolast&password=x&type=student&firstName=No"
req "/Home/CheckUserName?Name=nolast"
contains "sign-up missing a required field stores nothing" false

login sara spw
redirects "student logs in to /Student" /Student
login omar tpw
redirects "teacher logs in to /Teacher" /Teacher
login hina apw
redirects "ta logs in to /TA" /TA
login sara wrong
redirects "wrong password goes back to login" /Home/Login
login nobody x
redirects "unknown user goes back to login" /Home/Login
login "" x
redirects "empty username goes back to login" /Home/Login

login sara spw
req /Home/Logout
req /Student
redirects "logout ends the session" /

req /Home/About
contains "about page" "Madrasa"
req /TA
contains "TA dashboard" "/TA/Questions"
for p in Assignments Quizzes Lectures Announcements Questions; do
  req /TA/$p
  contains "TA $p page" "$p"
done
