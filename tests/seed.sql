INSERT INTO Users VALUES ('sara', 'spw', 'student', '111', 'Sara', 'Ahmed'), ('omar', 'tpw', 'teacher', '222', 'Omar', 'Farooq'), ('hina', 'apw', 'ta', '333', 'Hina', 'Ali'), ('nour', 'npw', 'teacher', '444', 'Nour', 'Saleh');
INSERT INTO Classes VALUES (1, 'Algebra', 'Numbers'), (2, 'Biology', 'Cells'), (3, 'Physics', 'Forces');
INSERT INTO UserClasses VALUES ('sara', 1, 'student'), ('sara', 2, 'student'), ('omar', 1, 'teacher');
INSERT INTO Files (path, classId, type, name) VALUES ('/Files/Assignments/a1.txt', 1, 'Assignments', 'algebra-hw'), ('/Files/Quizzes/q1.txt', 1, 'Quizzes', 'algebra-quiz'),
  ('/Files/Lectures/l1.txt', 1, 'Lectures', 'algebra-talk'), ('/Files/Assignments/a2.txt', 2, 'Assignments', 'biology-hw'), ('/Files/Lectures/l2.txt', 2, 'Lectures', 'biology-talk');
