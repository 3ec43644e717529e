-- Northwind's tables that DomainServiceNorthwind serves, with a few of their rows.
CREATE TABLE Categories (
    CategoryID INTEGER PRIMARY KEY,
    CategoryName TEXT NOT NULL,
    Description TEXT,
    Picture BLOB
);
CREATE TABLE Products (
    ProductID INTEGER PRIMARY KEY,
    ProductName TEXT NOT NULL,
    SupplierID INTEGER,
    CategoryID INTEGER REFERENCES Categories,
    QuantityPerUnit TEXT,
    UnitPrice NUMERIC,
    UnitsInStock INTEGER,
    UnitsOnOrder INTEGER,
    ReorderLevel INTEGER,
    Discontinued BIT NOT NULL
);
CREATE TABLE Orders (
    OrderID INTEGER PRIMARY KEY,
    CustomerID TEXT,
    EmployeeID INTEGER,
    OrderDate TEXT,
    RequiredDate TEXT,
    ShippedDate TEXT,
    ShipVia INTEGER,
    Freight NUMERIC,
    ShipName TEXT,
    ShipAddress TEXT,
    ShipCity TEXT,
    ShipRegion TEXT,
    ShipPostalCode TEXT,
    ShipCountry TEXT
);
CREATE TABLE "Order Details" (
    OrderID INTEGER NOT NULL REFERENCES Orders,
    ProductID INTEGER NOT NULL REFERENCES Products,
    UnitPrice NUMERIC NOT NULL,
    Quantity INTEGER NOT NULL,
    Discount REAL NOT NULL,
    PRIMARY KEY (OrderID, ProductID)
);
INSERT INTO Categories (CategoryID, CategoryName, Description) VALUES
    (1, 'Beverages', 'Soft drinks, coffees, teas, beers, and ales'),
    (2, 'Condiments', 'Sweet and savory sauces, relishes, spreads, and seasonings'),
    (3, 'Confections', 'Desserts, candies, and sweet breads'),
    (4, 'Dairy Products', 'Cheeses'),
    (5, 'Grains/Cereals', 'Breads, crackers, pasta, and cereal'),
    (6, 'Meat/Poultry', 'Prepared meats'),
    (7, 'Produce', 'Dried fruit and bean curd'),
    (8, 'Seafood', 'Seaweed and fish');
INSERT INTO Products VALUES
    (1, 'Chai', 1, 1, '10 boxes x 20 bags', 18, 39, 0, 10, 0),
    (2, 'Chang', 1, 1, '24 - 12 oz bottles', 19, 17, 40, 25, 0),
    (3, 'Aniseed Syrup', 1, 2, '12 - 550 ml bottles', 10, 13, 70, 25, 0),
    (4, 'Chef Anton''s Cajun Seasoning', 2, 2, '48 - 6 oz jars', 22, 53, 0, 0, 0),
    (9, 'Mishi Kobe Niku', 4, 6, '18 - 500 g pkgs.', 97, 29, 0, 0, 1),
    (10, 'Ikura', 4, 8, '12 - 200 ml jars', 31, 31, 0, 0, 0),
    (11, 'Queso Cabrales', 5, 4, '1 kg pkg.', 21, 22, 30, 30, 0),
    (12, 'Queso Manchego La Pastora', 5, 4, '10 - 500 g pkgs.', 38, 86, 0, 0, 0),
    (13, 'Konbu', 6, 8, '2 kg box', 6, 24, 0, 5, 0),
    (14, 'Tofu', 6, 7, '40 - 100 g pkgs.', 23.25, 35, 0, 0, 0),
    (16, 'Pavlova', 7, 3, '32 - 500 g boxes', 17.45, 29, 0, 10, 0),
    (19, 'Teatime Chocolate Biscuits', 8, 3, '10 boxes x 12 pieces', 9.2, 25, 0, 5, 0),
    (22, 'Gustaf''s Knäckebröd', 9, 5, '24 - 500 g pkgs.', 21, 104, 0, 25, 0),
    (42, 'Singaporean Hokkien Fried Mee', 20, 5, '32 - 1 kg pkgs.', 14, 26, 0, 0, 1),
    (51, 'Manjimup Dried Apples', 24, 7, '50 - 300 g pkgs.', 53, 20, 0, 10, 0),
    (53, 'Perth Pasties', 24, 6, '48 pieces', 32.8, 0, 0, 0, 1),
    (72, 'Mozzarella di Giovanni', 14, 4, '24 - 200 g pkgs.', 34.8, 14, 0, 0, 0);
INSERT INTO Orders VALUES
    (10248, 'VINET', 5, '1996-07-04T00:00:00', '1996-08-01T00:00:00', '1996-07-16T00:00:00', 3, 32.38,
     'Vins et alcools Chevalier', '59 rue de l''Abbaye', 'Reims', NULL, '51100', 'France'),
    (10249, 'TOMSP', 6, '1996-07-05T00:00:00', '1996-08-16T00:00:00', '1996-07-10T00:00:00', 1, 11.61,
     'Toms Spezialitäten', 'Luisenstr. 48', 'Münster', NULL, '44087', 'Germany');
INSERT INTO "Order Details" VALUES
    (10248, 11, 14, 12, 0),
    (10248, 42, 9.8, 10, 0),
    (10248, 72, 34.8, 5, 0),
    (10249, 14, 18.6, 9, 0),
    (10249, 51, 42.4, 40, 0);
