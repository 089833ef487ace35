CREATE TABLE Users (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Login SMALLINT NOT NULL UNIQUE,
    PIN SMALLINT NOT NULL
);

CREATE TABLE Currencies (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name NVARCHAR(50) NOT NULL
);

CREATE TABLE Accounts (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    UserId INT NOT NULL REFERENCES Users (Id),
    CashAmount DECIMAL(18, 2) NOT NULL,
    CurrencyId INT NOT NULL REFERENCES Currencies (Id)
);

CREATE TABLE CurrencyRates (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Rate DECIMAL(18, 4) NOT NULL,
    SourceCurrencyId INT NOT NULL REFERENCES Currencies (Id),
    DestinationCurrencyId INT NOT NULL REFERENCES Currencies (Id)
);

INSERT INTO Users (Login, PIN) VALUES (1111, 1234), (2222, 4321);

INSERT INTO Currencies (Name) VALUES ('USD'), ('EUR'), ('UAH');

INSERT INTO CurrencyRates (Rate, SourceCurrencyId, DestinationCurrencyId) VALUES
    (0.5, 1, 2),
    (2, 2, 1),
    (40, 1, 3);
