-- The template of every new database file (Resources2.SQLiteDBTemplate, built by the project file).
-- IDs are GUID text: the connection string sets BinaryGUID=False.
CREATE TABLE Currencies (ID GUID PRIMARY KEY, CurrencyName TEXT NOT NULL, CharCode TEXT NOT NULL, IsUse BOOLEAN NOT NULL DEFAULT 0);
CREATE TABLE Accounts (ID GUID PRIMARY KEY, Currency_ID GUID NOT NULL, Name TEXT NOT NULL, Description TEXT NOT NULL DEFAULT '');
CREATE TABLE Categories (ID GUID PRIMARY KEY, ParentID GUID NOT NULL, Name TEXT NOT NULL, Description TEXT NOT NULL DEFAULT '', Income BOOLEAN NOT NULL);
CREATE TABLE Payments (ID GUID PRIMARY KEY, Account_ID GUID NOT NULL, Category_ID GUID NOT NULL, Date DATETIME NOT NULL, Amount DOUBLE NOT NULL, Description TEXT NOT NULL DEFAULT '');

-- Language.SQLiteMasterTable counts this index: 1 on the current format, 0 on the previous one.
CREATE INDEX IX_Payments_Category ON Payments (Category_ID);

CREATE VIEW vw_Account AS
SELECT a.ID AS AccountID, c.ID AS CurrencyID, c.CurrencyName, c.CharCode, a.Name AS AccountName, a.Description AS AccountDescription
FROM Accounts a JOIN Currencies c ON c.ID = a.Currency_ID;

CREATE VIEW vw_Payment AS
SELECT p.ID, p.Account_ID, c.ID AS Currency_ID, c.CurrencyName AS Currency_RussianName, c.CharCode AS Currency_EnglishName,
       a.Name AS Account_RussianName, a.Description AS Account_EnglishName,
       p.Category_ID, g.ParentID AS Category_ParentID, g.Name AS Category_RussianName, g.Description AS Category_EnglishName,
       g.Income AS Category_Income, p.Date, p.Amount, p.Description
FROM Payments p
JOIN Accounts a ON a.ID = p.Account_ID
JOIN Currencies c ON c.ID = a.Currency_ID
JOIN Categories g ON g.ID = p.Category_ID;

INSERT INTO Currencies (ID, CurrencyName, CharCode, IsUse) VALUES
('2c1d0b7a-0001-4f00-8000-000000000643', 'Российский рубль', 'RUB', 1),
('2c1d0b7a-0001-4f00-8000-000000000840', 'Доллар США', 'USD', 1),
('2c1d0b7a-0001-4f00-8000-000000000978', 'Евро', 'EUR', 1),
('2c1d0b7a-0001-4f00-8000-000000000826', 'Фунт стерлингов', 'GBP', 0),
('2c1d0b7a-0001-4f00-8000-000000000756', 'Швейцарский франк', 'CHF', 0),
('2c1d0b7a-0001-4f00-8000-000000000156', 'Китайский юань', 'CNY', 0),
('2c1d0b7a-0001-4f00-8000-000000000392', 'Японская иена', 'JPY', 0),
('2c1d0b7a-0001-4f00-8000-000000000980', 'Украинская гривна', 'UAH', 0),
('2c1d0b7a-0001-4f00-8000-000000000933', 'Белорусский рубль', 'BYN', 0),
('2c1d0b7a-0001-4f00-8000-000000000398', 'Казахстанский тенге', 'KZT', 0);

-- The two roots (ParentID empty): their IDs are the ones PaymentForm renames to Language.Incomes / Expenses.
INSERT INTO Categories (ID, ParentID, Name, Description, Income) VALUES
('0b5a9d6e-3f4c-4d2a-9e61-7a8c1f2b3d41', '00000000-0000-0000-0000-000000000000', 'Доходы', '', 1),
('5c7e2f10-8a4b-4e3d-b9a2-6d1f0e4c8b72', '00000000-0000-0000-0000-000000000000', 'Расходы', '', 0);
