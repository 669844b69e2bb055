-- The game database that the storage server serves as Android/KBAndroid.db (GameConstan.LINK_DB).
-- Columns are read by position: keep their order.
CREATE TABLE NewVersion (Level INTEGER, Content TEXT, ForceUpdate TEXT, Version TEXT);
INSERT INTO NewVersion VALUES (1, 'New restaurants and levels.', 'NO', '1.0');

CREATE TABLE GameConstant (Level INTEGER, CoinReward INTEGER, GemReward INTEGER, PriceUnlockEndless INTEGER, PriceCoinUnlockEndless INTEGER, ShowSubscription TEXT, ShowVipPrivate TEXT);
INSERT INTO GameConstant VALUES (1, 3000, 150, 30, 20000, 'NO', 'NO');

CREATE TABLE GamePlayBurger (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
INSERT INTO GamePlayBurger VALUES (1, 1, 1, 0, 0, 5, 100, 3, 6, 20, 1, 1, 0, 0, 100);

CREATE TABLE MenuBurger (Id INTEGER, Level INTEGER, Class INTEGER, MaxBurger INTEGER, MaxBurger1 INTEGER, MaxBurger2 INTEGER, MaxBurger3 INTEGER, MaxBurger4 INTEGER, MaxBurger5 INTEGER, MaxCoca INTEGER, MaxFried INTEGER,
  Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER);
INSERT INTO MenuBurger VALUES (1, 1, 1, 5, 5, 0, 0, 0, 0, 0, 0, 5, 0, 0, 0, 0, 0, 0);

-- The kitchen upgrades, one table a restaurant (UpgradeBurger is the one the generic tiles of the burger
-- screen name): IdProduct, Rank (the level), the level's value (a cook time, a count, a price), the player
-- level that unlocks the rank, the name, its coin and gem price, and the recommend index (1 shows the badge).
CREATE TABLE UpgradeBurger (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeBurger VALUES (4, 1, 5, 1, 'Meat', 0, 0, 0), (4, 2, 7, 3, 'Meat', 400, 0, 1), (4, 3, 9, 6, 'Meat', 900, 0, 2);

CREATE TABLE UpgradeCakeShop (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeCakeShop VALUES (5, 1, 8, 16, 'Cream machine', 0, 0, 0), (5, 2, 6, 18, 'Cream machine', 700, 0, 0), (5, 3, 4, 22, 'Cream machine', 1500, 3, 0),
  (6, 1, 10, 16, 'Strawberry', 0, 0, 0), (6, 2, 12, 38, 'Strawberry', 600, 0, 0), (6, 3, 14, 40, 'Strawberry', 1200, 0, 0);

CREATE TABLE UpgradeMexican (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeMexican VALUES (14, 1, 6, 41, 'Soda machine', 0, 0, 0), (14, 2, 5, 45, 'Soda machine', 800, 1, 0), (14, 3, 4, 50, 'Soda machine', 1600, 2, 0);

CREATE TABLE UpgradeDonut (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeDonut VALUES (1, 1, 7, 71, 'Donut pan', 0, 0, 0), (1, 2, 6, 72, 'Donut pan', 600, 0, 0), (1, 3, 5, 75, 'Donut pan', 1200, 2, 0),
  (3, 1, 10, 71, 'Vanilla', 0, 0, 0), (3, 2, 12, 71, 'Vanilla', 500, 0, 3), (3, 3, 14, 74, 'Vanilla', 1000, 0, 0),
  (4, 1, 10, 71, 'Chocolate', 0, 0, 0), (4, 2, 12, 90, 'Chocolate', 800, 0, 0), (4, 3, 14, 95, 'Chocolate', 1400, 0, 0),
  (5, 1, 8, 71, 'Sugar', 0, 0, 0), (5, 2, 9, 71, 'Sugar', 5000, 0, 0), (5, 3, 10, 76, 'Sugar', 8000, 0, 0),
  (10, 1, 12, 71, 'Jelly', 0, 0, 0), (10, 2, 14, 71, 'Jelly', 300, 0, 2), (10, 3, 16, 78, 'Jelly', 900, 0, 0);

CREATE TABLE UpgradeSubway (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeSubway VALUES (1, 1, 10, 101, 'Oven', 0, 0, 0), (1, 2, 8, 102, 'Oven', 1200, 0, 0), (1, 3, 6, 110, 'Oven', 2400, 4, 0);

CREATE TABLE UpgradeSushi (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeSushi VALUES (13, 1, 8, 131, 'Tea machine', 0, 0, 0), (13, 2, 6, 133, 'Tea machine', 1000, 2, 0), (13, 3, 5, 140, 'Tea machine', 2000, 4, 0);

CREATE TABLE UpgradeIceCream (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeIceCream VALUES (13, 1, 9, 221, 'Beer machine', 0, 0, 0), (13, 2, 7, 222, 'Beer machine', 900, 0, 0), (13, 3, 5, 230, 'Beer machine', 1800, 0, 0);
