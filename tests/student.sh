as visitor
req /Student
redirects "student dashboard without a session goes home" /
req "/Student/getTeacher?s1=omar"
lacks "getTeacher needs a login" Omar

login sara spw
req /Student
contains "student dashboard shows the user" sara
contains "student dashboard shows the class" Algebra
req /Student/Assignments
contains "assignments of the class" algebra-hw
lacks "no assignments of another class" biology-hw
lacks "no other types among assignments" algebra-quiz
req /Student/Quizzes
contains "quizzes of the class" algebra-quiz
req /Student/Lectures
contains "lectures of the class" algebra-talk
lacks "no lectures of another class" biology-talk
req /Student/Announcements
is_status "student announcements" 200
req /Student/Questions
is_status "student questions" 200

req "/Student/getTeacher?s1=omar"
contains "getTeacher answers the teacher" '"firstName":"Omar"'
lacks "getTeacher leaves out the password" password
req "/Student/getTeacher?s1=nobody"
lacks "getTeacher answers null for an unknown name" username
req /Student/getClasses
contains "getClasses lists the class" '"className":"Algebra"'

req /Student/Search -d className=olo
contains "search finds the matching class" "changeClass?cid=2"
lacks "search leaves out the others" Algebra
req "/Student/changeClass?cid=two"
req /Student/Lectures
contains "a cid that is not a number keeps the class" algebra-talk
req "/Student/changeClass?cid=2"
req /Student/Lectures
contains "changeClass switches the class" biology-talk
lacks "changeClass leaves the old class" algebra-talk
req /Student
contains "the dashboard names the switched class" Biology
req "/Student/changeClass?cid=3"
req /Student/Lectures
contains "a class the student is not in is not switched to" biology-talk

token /Student/UpdateProfile
contains "profile form posts to Update" 'action="/Student/Update"'
req /Student/Update -d "__RequestVerificationToken=$tok&username=omar&password=x&type=student&firstName=Omar&lastName=Farooq"
req /Student/Update -d "__RequestVerificationToken=$tok&username=sara&password=newpw&type=student&phoneNo=1&firstName=Sara&lastName=Ahmed"
login omar tpw
redirects "another user's profile is not changed" /Teacher
login sara newpw
redirects "the new password logs in" /Student
login sara spw
redirects "the old password no longer does" /Home/Login

req /Home/validateUser -d "username=zaid&password=zpw"
req /Student/Assignments
contains "a student in no class gets an empty list" "<h3>Assignments"
lacks "a new login drops the class of the one before" algebra-hw
