CREATE TABLE Team (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT
);

CREATE TABLE Qualification (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT
);

CREATE TABLE Res_Team (
    IDResource INTEGER,
    IDTeam INTEGER
);

CREATE TABLE Res_Qualif (
    IDResource INTEGER,
    IDQualification INTEGER
);

-- date: yyyy-MM-dd
CREATE TABLE DayOff (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    date TEXT,
    Caption TEXT,
    Color INTEGER
);

-- Date: yyyy-MM-dd
CREATE TABLE Memory (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Date TEXT,
    Caption TEXT,
    Color INTEGER
);

CREATE TABLE Customer (
    ID INTEGER PRIMARY KEY,
    IDSubItem INTEGER,
    DateMAJ TEXT,
    RS TEXT,
    ZIP TEXT,
    Address0 TEXT,
    Address1 TEXT,
    Address2 TEXT,
    Ville TEXT,
    Pays TEXT,
    Tel TEXT,
    Fax TEXT,
    Email TEXT,
    FileLink TEXT,
    Status TEXT,
    TVA TEXT,
    Comment TEXT,
    Color INTEGER,
    ForeColor INTEGER,
    hourlyRate REAL,
    PourcentExtra REAL,
    HoursByMonth REAL,
    FreeField1 TEXT,
    FreeField2 TEXT,
    FreeField3 TEXT,
    FreeField4 TEXT,
    Hide INTEGER,
    SendNotification INTEGER
);

CREATE TABLE Resource (
    ID INTEGER PRIMARY KEY,
    Nom TEXT,
    VorName TEXT,
    SurNom TEXT,
    CDI INTEGER,
    Ordre INTEGER
);

-- DateIn, DateOut: yyyy-MM-dd
CREATE TABLE Res_Contract (
    IDResource INTEGER,
    DateIn TEXT,
    DateOut TEXT
);

-- datStart, datEnd: yyyy-MM-dd HH:MM:SS
CREATE TABLE Task (
    ID INTEGER PRIMARY KEY,
    IDUser INTEGER,
    datStart TEXT,
    datEnd TEXT,
    Deleted INTEGER,
    IDLastUser INTEGER
);
