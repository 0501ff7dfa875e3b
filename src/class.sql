-- Schema of a new class.data (SQLite), as a new installation had it before the 2.2 upgrade.
-- The program's own upgrade code adds the gradeweight and notes tables, assignments.weightcategory
-- and the report templates on first start or first use.
CREATE TABLE classes (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL COLLATE NOCASE UNIQUE,
	rounding_digits INT NOT NULL DEFAULT 2, grade_mode INT NOT NULL DEFAULT 1);
CREATE TABLE students (id INTEGER PRIMARY KEY AUTOINCREMENT, class_id INT NOT NULL,
	fname TEXT NOT NULL DEFAULT '' COLLATE NOCASE, mname TEXT DEFAULT '', lname TEXT NOT NULL DEFAULT '' COLLATE NOCASE,
	address1 TEXT, address2 TEXT, city TEXT, state TEXT, zipcode TEXT, country TEXT,
	phone TEXT, email TEXT, url TEXT, gwname TEXT DEFAULT '', notes TEXT);
CREATE TABLE parents (id INTEGER PRIMARY KEY AUTOINCREMENT, class_id INT NOT NULL, student_id INT NOT NULL,
	fname TEXT, mname TEXT, lname TEXT, address1 TEXT, address2 TEXT, city TEXT, state TEXT,
	zipcode TEXT, country TEXT, phone TEXT, email TEXT, url TEXT, gwname TEXT, notes TEXT, relationship TEXT);
CREATE TABLE subjects (id INTEGER PRIMARY KEY AUTOINCREMENT, class_id INT NOT NULL, name TEXT NOT NULL COLLATE NOCASE);
CREATE TABLE gradelevels (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL);
CREATE TABLE assignments (id INTEGER PRIMARY KEY AUTOINCREMENT, class_id INT NOT NULL, name TEXT NOT NULL COLLATE NOCASE,
	subject_id INT NOT NULL DEFAULT 0, duedate DATETIME, graded BOOLEAN NOT NULL DEFAULT 1);
CREATE TABLE scores (id INTEGER PRIMARY KEY AUTOINCREMENT, student_id INT NOT NULL, assignment_id INT NOT NULL,
	score TEXT, nongraded BOOLEAN NOT NULL DEFAULT 0, datereceived DATETIME);
CREATE TABLE attendance (id INTEGER PRIMARY KEY AUTOINCREMENT, student_id INT NOT NULL, eventdate DATETIME NOT NULL,
	absent_excused BOOLEAN NOT NULL DEFAULT 0, absent_unexcused BOOLEAN NOT NULL DEFAULT 0,
	tardy_excused BOOLEAN NOT NULL DEFAULT 0, tardy_unexcused BOOLEAN NOT NULL DEFAULT 0,
	notes TEXT NOT NULL DEFAULT '');
CREATE TABLE reminders (id INTEGER PRIMARY KEY AUTOINCREMENT, class_id INT NOT NULL DEFAULT 0,
	lessonplan_id INT NOT NULL DEFAULT 0, name TEXT, details TEXT, reminderdate DATETIME NOT NULL);
CREATE TABLE lessonplans (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL, subject_id INT NOT NULL DEFAULT 0,
	gradelevel_id INT NOT NULL DEFAULT 0, minutes INT NOT NULL DEFAULT 0,
	materials TEXT NOT NULL DEFAULT ' ', details TEXT NOT NULL DEFAULT ' ', goal TEXT NOT NULL DEFAULT ' ', suggestions TEXT NOT NULL DEFAULT ' ');
CREATE TABLE reports (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL COLLATE NOCASE UNIQUE, template TEXT NOT NULL DEFAULT '');
