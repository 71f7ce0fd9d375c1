CREATE TABLE IF NOT EXISTS [Table]
(
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    UserName TEXT NOT NULL,
    Passw TEXT NOT NULL,
    Email TEXT NOT NULL
);
CREATE TABLE IF NOT EXISTS Table1
(
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ContactName TEXT,
    ContactFullName TEXT,
    Telephone_Number TEXT,
    EmailAddress TEXT,
    Country TEXT,
    City TEXT,
    Address TEXT,
    BirthDate TEXT,
    Picture TEXT,
    OwnerUser TEXT,
    [Password] TEXT
);
