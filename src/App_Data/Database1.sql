CREATE TABLE Users (username TEXT PRIMARY KEY, password TEXT, type TEXT, phoneNo TEXT, firstName TEXT, lastName TEXT);
CREATE TABLE Classes (classId INTEGER PRIMARY KEY AUTOINCREMENT, className TEXT, description TEXT);
CREATE TABLE Files (Id INTEGER PRIMARY KEY AUTOINCREMENT, path TEXT, classId INTEGER NOT NULL REFERENCES Classes (classId), type TEXT, name TEXT);
CREATE TABLE UserClasses (username TEXT NOT NULL REFERENCES Users (username), classId INTEGER NOT NULL REFERENCES Classes (classId), relation TEXT, PRIMARY KEY (username, classId));
