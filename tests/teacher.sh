as visitor
req /Teacher
redirects "teacher dashboard without a session goes home" /

login omar tpw
token /Teacher
contains "teacher dashboard has the upload form" 'action="/Teacher/Save"'
token /Teacher/CreateClass
contains "create-class form posts to saveClass" 'action="/Teacher/saveClass"'
req /Teacher/saveClass -d "__RequestVerificationToken=$tok&className=Chemistry&description=Atoms"
redirects "saveClass goes to the dashboard" /Teacher
req /Student/Search -d className=hemis
contains "a created class is found" Chemistry
req /Teacher/saveClass -d "className=Zoology&description=Animals"
contains "a class post without the form's token shows the error page" "an error occurred"

printf 'homework one' > "$tmp/hw1.txt"
req /Teacher/Save -F __RequestVerificationToken=$tok -F name=week1 -F type=Assignments -F "file=@$tmp/hw1.txt"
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
req /Teacher/Save -F __RequestVerificationToken=$tok -F name=evil -F type=../.. -F "file=@$tmp/hw1.txt;filename=evil.txt"
is_status "a type out of Files/ is refused" 400
[ ! -e "$tmp/evil.txt" ]
result $? "a type out of Files/ stores nothing"
login nour npw
req /Teacher/Assignments
contains "a teacher in no class gets an empty list" "<h3>Assignments"

login sara newpw
req /Student/Assignments
contains "student of the class lists the upload" week1
req "/Student/changeClass?cid=2"
req /Student/Assignments
lacks "another class does not list the upload" week1
token /Teacher/CreateClass
req /Teacher/saveClass -d "__RequestVerificationToken=$tok&className=Zoology&description=Animals"
req /Teacher/Save -F __RequestVerificationToken=$tok -F name=mine -F type=Assignments -F "file=@$tmp/hw1.txt;filename=mine.txt"
redirects "a student's upload is refused" /
[ ! -e "$tmp/site/Files/Assignments/mine.txt" ]
result $? "a student's upload stores nothing"
req /Student/Search -d className=Zoo
lacks "a class is created by teachers alone and with the form's token" Zoology
