-- The game database that the storage server serves as Android/KBAndroid.db (GameConstan.LINK_DB).
-- Columns are read by position: keep their order.
CREATE TABLE NewVersion (Level INTEGER, Content TEXT, ForceUpdate TEXT, Version TEXT);
INSERT INTO NewVersion VALUES (1, 'New restaurants and levels.', 'NO', '1.0');

CREATE TABLE GameConstant (Level INTEGER, CoinReward INTEGER, GemReward INTEGER, PriceUnlockEndless INTEGER, PriceCoinUnlockEndless INTEGER, ShowSubscription TEXT, ShowVipPrivate TEXT);
INSERT INTO GameConstant VALUES (1, 3000, 150, 30, 20000, 'NO', 'NO');

CREATE TABLE GamePlayBurger (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
INSERT INTO GamePlayBurger VALUES (1, 1, 1, 0, 0, 5, 100, 3, 6, 20, 1, 1, 0, 0, 100);
INSERT INTO GamePlayBurger VALUES (2, 1, 13, 1, 90, 0, 200, 3, 6, 20, 2, 1, 2, 0, 80);

CREATE TABLE MenuBurger (Id INTEGER, Level INTEGER, Class INTEGER, MaxBurger INTEGER, MaxBurger1 INTEGER, MaxBurger2 INTEGER, MaxBurger3 INTEGER, MaxBurger4 INTEGER, MaxBurger5 INTEGER, MaxCoca INTEGER, MaxFried INTEGER,
  Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER);
INSERT INTO MenuBurger VALUES (1, 1, 1, 5, 5, 0, 0, 0, 0, 0, 0, 5, 0, 0, 0, 0, 0, 0);
INSERT INTO MenuBurger VALUES (2, 2, 1, 6, 3, 3, 0, 0, 0, 2, 0, 3, 3, 0, 0, 0, 0, 2);

CREATE TABLE GamePlayCakeShop (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
INSERT INTO GamePlayCakeShop VALUES (16, 1, 1, 0, 0, 6, 150, 3, 6, 20, 2, 1, 1, 0, 100);
CREATE TABLE GamePlayMexican (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
INSERT INTO GamePlayMexican VALUES (41, 1, 1, 0, 0, 6, 150, 3, 6, 20, 2, 1, 2, 0, 100);
CREATE TABLE GamePlayDonut (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
INSERT INTO GamePlayDonut VALUES (71, 1, 1, 0, 0, 6, 150, 3, 6, 20, 2, 1, 2, 0, 100);
CREATE TABLE GamePlaySubway (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
INSERT INTO GamePlaySubway VALUES (101, 1, 1, 0, 0, 6, 150, 3, 6, 20, 2, 1, 2, 0, 100);
CREATE TABLE GamePlaySushi (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
INSERT INTO GamePlaySushi VALUES (131, 1, 1, 0, 0, 6, 150, 3, 6, 20, 2, 1, 2, 0, 100);
CREATE TABLE GamePlayPizza (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
INSERT INTO GamePlayPizza VALUES (161, 1, 1, 0, 0, 6, 150, 3, 6, 20, 2, 1, 2, 0, 100);
CREATE TABLE GamePlaySeafood (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
INSERT INTO GamePlaySeafood VALUES (191, 1, 1, 0, 0, 6, 150, 3, 6, 20, 2, 1, 2, 0, 100);
CREATE TABLE GamePlayIceCream (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
INSERT INTO GamePlayIceCream VALUES (221, 1, 1, 0, 0, 6, 150, 3, 6, 20, 2, 1, 2, 0, 100);
CREATE TABLE MenuCakeShop (Id INTEGER, Level INTEGER, Class INTEGER, MaxCake0 INTEGER, MaxCake1 INTEGER, MaxCake2 INTEGER, MaxCake3 INTEGER, MaxCake4 INTEGER, MaxCake5 INTEGER, MaxCake6 INTEGER, MaxCake7 INTEGER, MaxCake8 INTEGER, MaxCake9 INTEGER, MaxCake10 INTEGER, MaxCake11 INTEGER, MaxCake12 INTEGER, MaxCanolli INTEGER, MaxCream INTEGER, Extra18 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER, Order16 INTEGER);
INSERT INTO MenuCakeShop VALUES (1, 16, 1, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
CREATE TABLE MenuMexican (Id INTEGER, Level INTEGER, Class INTEGER, MaxBurrito INTEGER, MaxBurrito1 INTEGER, MaxBurrito2 INTEGER, Extra6 INTEGER, MaxTaco INTEGER, MaxTaco1 INTEGER, MaxTaco2 INTEGER, MaxTaco3 INTEGER, MaxTaco4 INTEGER, MaxTaco5 INTEGER, MaxTaco6 INTEGER, MaxTaco7 INTEGER, MaxGuacamol INTEGER, MaxCoca INTEGER, Extra17 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER, Order16 INTEGER, Order17 INTEGER, Order18 INTEGER, Order19 INTEGER);
INSERT INTO MenuMexican VALUES (1, 41, 1, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
CREATE TABLE MenuDonut (Id INTEGER, Level INTEGER, Class INTEGER, MaxVanilla0 INTEGER, MaxVanilla1 INTEGER, MaxVanilla2 INTEGER, MaxVanilla3 INTEGER, MaxVanilla4 INTEGER, MaxVanilla5 INTEGER, MaxChocolate0 INTEGER, MaxChocolate1 INTEGER, MaxChocolate2 INTEGER, MaxChocolate3 INTEGER, MaxChocolate4 INTEGER, MaxChocolate5 INTEGER, MaxHole INTEGER, MaxCoffee INTEGER, Extra17 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER, Order16 INTEGER, Order17 INTEGER, Order18 INTEGER, Order19 INTEGER);
INSERT INTO MenuDonut VALUES (1, 71, 1, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
CREATE TABLE MenuSubway (Id INTEGER, Level INTEGER, Class INTEGER, MaxSubway INTEGER, MaxSubway1 INTEGER, MaxSubway2 INTEGER, MaxSubway3 INTEGER, MaxSubway4 INTEGER, MaxSubway5 INTEGER, MaxSubway6 INTEGER, MaxSubway7 INTEGER, MaxCoca INTEGER, MaxDonut INTEGER, MaxSoup INTEGER, Extra14 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER, Order16 INTEGER, Order17 INTEGER, Order18 INTEGER, Order19 INTEGER, Order20 INTEGER, Order21 INTEGER);
INSERT INTO MenuSubway VALUES (1, 101, 1, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
CREATE TABLE MenuSushi (Id INTEGER, Level INTEGER, Class INTEGER, MaxSushi INTEGER, MaxSushi1 INTEGER, MaxSushi2 INTEGER, MaxSushi3 INTEGER, MaxSushi4 INTEGER, MaxSushi5 INTEGER, MaxSushi6 INTEGER, MaxSushi7 INTEGER, MaxSushi8 INTEGER, MaxSushi9 INTEGER, MaxSushi10 INTEGER, MaxSushi11 INTEGER, MaxSushi12 INTEGER, MaxSushi13 INTEGER, MaxSushi14 INTEGER, MaxSushi15 INTEGER, MaxSushi16 INTEGER, Extra20 INTEGER, MaxSoup INTEGER, MaxSoup1 INTEGER, MaxSoup2 INTEGER, MaxTea INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER);
INSERT INTO MenuSushi VALUES (1, 131, 1, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
CREATE TABLE MenuPizza (Id INTEGER, Level INTEGER, Class INTEGER, MaxPizza INTEGER, MaxPizza1 INTEGER, MaxPizza2 INTEGER, MaxPizza3 INTEGER, MaxPizza4 INTEGER, MaxPizza5 INTEGER, MaxPizza6 INTEGER, MaxPizza7 INTEGER, MaxPizza8 INTEGER, MaxPizza9 INTEGER, MaxPizza10 INTEGER, MaxPizza11 INTEGER, MaxPizza12 INTEGER, MaxCoca INTEGER, MaxChicken INTEGER, Extra18 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER);
INSERT INTO MenuPizza VALUES (1, 161, 1, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
CREATE TABLE MenuSeafood (Id INTEGER, Level INTEGER, Class INTEGER, MaxFish INTEGER, MaxFish1 INTEGER, MaxFish2 INTEGER, MaxFish3 INTEGER, MaxFish4 INTEGER, Extra8 INTEGER, MaxShrimp INTEGER, MaxShrimp1 INTEGER, MaxShrimp2 INTEGER, MaxShrimp3 INTEGER, MaxShrimp4 INTEGER, MaxCoca INTEGER, MaxSoup INTEGER, Extra16 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER, Order16 INTEGER, Order17 INTEGER, Order18 INTEGER);
INSERT INTO MenuSeafood VALUES (1, 191, 1, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
CREATE TABLE MenuIceCream (Id INTEGER, Level INTEGER, Class INTEGER, MaxWaffle0 INTEGER, MaxWaffle1 INTEGER, MaxWaffle2 INTEGER, MaxWaffle3 INTEGER, Extra7 INTEGER, MaxCookie0 INTEGER, MaxCookie1 INTEGER, MaxCookie2 INTEGER, MaxCookie3 INTEGER, MaxBeer INTEGER, Extra13 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER, Order16 INTEGER);
INSERT INTO MenuIceCream VALUES (1, 221, 1, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);

CREATE TABLE SpinWheel (Item TEXT, Probability INTEGER, Reward INTEGER, PriceGem INTEGER, Percent INTEGER);
INSERT INTO SpinWheel VALUES ('Coins', 30, 200, 0, 30), ('Gems', 10, 5, 0, 10), ('TryAgain', 20, 0, 0, 20), ('Teflon', 10, 1, 0, 10),
  ('EcoBooster', 10, 1, 0, 10), ('InstantCook', 10, 1, 0, 10), ('Heart', 5, 1, 0, 5), ('FreeSpin', 3, 1, 5, 3), ('Get1Gem', 2, 1, 10, 2);

CREATE TABLE SingleParams (Id INTEGER, Level INTEGER, TimeCombo REAL, Param3 INTEGER, TimeDelayWatchAds INTEGER, NumberWatchAds INTEGER, RewardCombo3 INTEGER, RewardCombo4 INTEGER, RewardCombo5 INTEGER);
INSERT INTO SingleParams VALUES (1, 1, 2.5, 0, 30, 5, 10, 20, 30), (2, 2, 0, 0, 0, 3, 0, 0, 0);

CREATE TABLE CoinsGems (Pack TEXT, Price_Coin INTEGER, Price_Gem INTEGER);
INSERT INTO CoinsGems VALUES ('Pack1', 1000, 10);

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
-- One table a room, five spots (IdItem 1 left counter, 2 right counter, 3 table, 4 flower, 5 machine),
-- three variants each (Rank). Read by position: 3 PriceCoin, 4 PriceGem, 5 PriceTime (gems to skip the
-- build), 6 PercentWisk, 7 PercentCoinAll, 8 TimeWait (hours), 9 PercentCoinItem; the percents are read
-- from Rank 1 of IdItem 1 (the counters) and of IdItem 3 (the other spots).
CREATE TABLE DecorateBurger (Id INTEGER, IdItem INTEGER, Rank INTEGER, PriceCoin INTEGER, PriceGem INTEGER, PriceTime INTEGER, PercentWisk INTEGER, PercentCoinAll INTEGER, TimeWait INTEGER, PercentCoinItem INTEGER);
INSERT INTO DecorateBurger VALUES (1, 1, 1, 250, 0, 3, 2, 5, 1, 3), (2, 1, 2, 500, 0, 5, 2, 5, 2, 3), (3, 1, 3, 0, 15, 8, 2, 5, 4, 3), (4, 2, 1, 250, 0, 3, 2, 5, 1, 3), (5, 2, 2, 500, 0, 5, 2, 5, 2, 3), (6, 2, 3, 0, 15, 8, 2, 5, 4, 3), (7, 3, 1, 250, 0, 3, 3, 10, 1, 5), (8, 3, 2, 500, 0, 5, 3, 10, 2, 5), (9, 3, 3, 0, 15, 8, 3, 10, 4, 5), (10, 4, 1, 250, 0, 3, 3, 10, 1, 5), (11, 4, 2, 500, 0, 5, 3, 10, 2, 5), (12, 4, 3, 0, 15, 8, 3, 10, 4, 5), (13, 5, 1, 250, 0, 3, 3, 10, 1, 5), (14, 5, 2, 500, 0, 5, 3, 10, 2, 5), (15, 5, 3, 0, 15, 8, 3, 10, 4, 5);
CREATE TABLE DecorateCake (Id INTEGER, IdItem INTEGER, Rank INTEGER, PriceCoin INTEGER, PriceGem INTEGER, PriceTime INTEGER, PercentWisk INTEGER, PercentCoinAll INTEGER, TimeWait INTEGER, PercentCoinItem INTEGER);
INSERT INTO DecorateCake VALUES (1, 1, 1, 250, 0, 3, 2, 5, 1, 3), (2, 1, 2, 500, 0, 5, 2, 5, 2, 3), (3, 1, 3, 0, 15, 8, 2, 5, 4, 3), (4, 2, 1, 250, 0, 3, 2, 5, 1, 3), (5, 2, 2, 500, 0, 5, 2, 5, 2, 3), (6, 2, 3, 0, 15, 8, 2, 5, 4, 3), (7, 3, 1, 250, 0, 3, 3, 10, 1, 5), (8, 3, 2, 500, 0, 5, 3, 10, 2, 5), (9, 3, 3, 0, 15, 8, 3, 10, 4, 5), (10, 4, 1, 250, 0, 3, 3, 10, 1, 5), (11, 4, 2, 500, 0, 5, 3, 10, 2, 5), (12, 4, 3, 0, 15, 8, 3, 10, 4, 5), (13, 5, 1, 250, 0, 3, 3, 10, 1, 5), (14, 5, 2, 500, 0, 5, 3, 10, 2, 5), (15, 5, 3, 0, 15, 8, 3, 10, 4, 5);
CREATE TABLE DecorateMexican (Id INTEGER, IdItem INTEGER, Rank INTEGER, PriceCoin INTEGER, PriceGem INTEGER, PriceTime INTEGER, PercentWisk INTEGER, PercentCoinAll INTEGER, TimeWait INTEGER, PercentCoinItem INTEGER);
INSERT INTO DecorateMexican VALUES (1, 1, 1, 250, 0, 3, 2, 5, 1, 3), (2, 1, 2, 500, 0, 5, 2, 5, 2, 3), (3, 1, 3, 0, 15, 8, 2, 5, 4, 3), (4, 2, 1, 250, 0, 3, 2, 5, 1, 3), (5, 2, 2, 500, 0, 5, 2, 5, 2, 3), (6, 2, 3, 0, 15, 8, 2, 5, 4, 3), (7, 3, 1, 250, 0, 3, 3, 10, 1, 5), (8, 3, 2, 500, 0, 5, 3, 10, 2, 5), (9, 3, 3, 0, 15, 8, 3, 10, 4, 5), (10, 4, 1, 250, 0, 3, 3, 10, 1, 5), (11, 4, 2, 500, 0, 5, 3, 10, 2, 5), (12, 4, 3, 0, 15, 8, 3, 10, 4, 5), (13, 5, 1, 250, 0, 3, 3, 10, 1, 5), (14, 5, 2, 500, 0, 5, 3, 10, 2, 5), (15, 5, 3, 0, 15, 8, 3, 10, 4, 5);
CREATE TABLE DecorateDonut (Id INTEGER, IdItem INTEGER, Rank INTEGER, PriceCoin INTEGER, PriceGem INTEGER, PriceTime INTEGER, PercentWisk INTEGER, PercentCoinAll INTEGER, TimeWait INTEGER, PercentCoinItem INTEGER);
INSERT INTO DecorateDonut VALUES (1, 1, 1, 250, 0, 3, 2, 5, 1, 3), (2, 1, 2, 500, 0, 5, 2, 5, 2, 3), (3, 1, 3, 0, 15, 8, 2, 5, 4, 3), (4, 2, 1, 250, 0, 3, 2, 5, 1, 3), (5, 2, 2, 500, 0, 5, 2, 5, 2, 3), (6, 2, 3, 0, 15, 8, 2, 5, 4, 3), (7, 3, 1, 250, 0, 3, 3, 10, 1, 5), (8, 3, 2, 500, 0, 5, 3, 10, 2, 5), (9, 3, 3, 0, 15, 8, 3, 10, 4, 5), (10, 4, 1, 250, 0, 3, 3, 10, 1, 5), (11, 4, 2, 500, 0, 5, 3, 10, 2, 5), (12, 4, 3, 0, 15, 8, 3, 10, 4, 5), (13, 5, 1, 250, 0, 3, 3, 10, 1, 5), (14, 5, 2, 500, 0, 5, 3, 10, 2, 5), (15, 5, 3, 0, 15, 8, 3, 10, 4, 5);
CREATE TABLE DecorateSubway (Id INTEGER, IdItem INTEGER, Rank INTEGER, PriceCoin INTEGER, PriceGem INTEGER, PriceTime INTEGER, PercentWisk INTEGER, PercentCoinAll INTEGER, TimeWait INTEGER, PercentCoinItem INTEGER);
INSERT INTO DecorateSubway VALUES (1, 1, 1, 250, 0, 3, 2, 5, 1, 3), (2, 1, 2, 500, 0, 5, 2, 5, 2, 3), (3, 1, 3, 0, 15, 8, 2, 5, 4, 3), (4, 2, 1, 250, 0, 3, 2, 5, 1, 3), (5, 2, 2, 500, 0, 5, 2, 5, 2, 3), (6, 2, 3, 0, 15, 8, 2, 5, 4, 3), (7, 3, 1, 250, 0, 3, 3, 10, 1, 5), (8, 3, 2, 500, 0, 5, 3, 10, 2, 5), (9, 3, 3, 0, 15, 8, 3, 10, 4, 5), (10, 4, 1, 250, 0, 3, 3, 10, 1, 5), (11, 4, 2, 500, 0, 5, 3, 10, 2, 5), (12, 4, 3, 0, 15, 8, 3, 10, 4, 5), (13, 5, 1, 250, 0, 3, 3, 10, 1, 5), (14, 5, 2, 500, 0, 5, 3, 10, 2, 5), (15, 5, 3, 0, 15, 8, 3, 10, 4, 5);
CREATE TABLE DecorateSushi (Id INTEGER, IdItem INTEGER, Rank INTEGER, PriceCoin INTEGER, PriceGem INTEGER, PriceTime INTEGER, PercentWisk INTEGER, PercentCoinAll INTEGER, TimeWait INTEGER, PercentCoinItem INTEGER);
INSERT INTO DecorateSushi VALUES (1, 1, 1, 250, 0, 3, 2, 5, 1, 3), (2, 1, 2, 500, 0, 5, 2, 5, 2, 3), (3, 1, 3, 0, 15, 8, 2, 5, 4, 3), (4, 2, 1, 250, 0, 3, 2, 5, 1, 3), (5, 2, 2, 500, 0, 5, 2, 5, 2, 3), (6, 2, 3, 0, 15, 8, 2, 5, 4, 3), (7, 3, 1, 250, 0, 3, 3, 10, 1, 5), (8, 3, 2, 500, 0, 5, 3, 10, 2, 5), (9, 3, 3, 0, 15, 8, 3, 10, 4, 5), (10, 4, 1, 250, 0, 3, 3, 10, 1, 5), (11, 4, 2, 500, 0, 5, 3, 10, 2, 5), (12, 4, 3, 0, 15, 8, 3, 10, 4, 5), (13, 5, 1, 250, 0, 3, 3, 10, 1, 5), (14, 5, 2, 500, 0, 5, 3, 10, 2, 5), (15, 5, 3, 0, 15, 8, 3, 10, 4, 5);
CREATE TABLE DecoratePizza (Id INTEGER, IdItem INTEGER, Rank INTEGER, PriceCoin INTEGER, PriceGem INTEGER, PriceTime INTEGER, PercentWisk INTEGER, PercentCoinAll INTEGER, TimeWait INTEGER, PercentCoinItem INTEGER);
INSERT INTO DecoratePizza VALUES (1, 1, 1, 250, 0, 3, 2, 5, 1, 3), (2, 1, 2, 500, 0, 5, 2, 5, 2, 3), (3, 1, 3, 0, 15, 8, 2, 5, 4, 3), (4, 2, 1, 250, 0, 3, 2, 5, 1, 3), (5, 2, 2, 500, 0, 5, 2, 5, 2, 3), (6, 2, 3, 0, 15, 8, 2, 5, 4, 3), (7, 3, 1, 250, 0, 3, 3, 10, 1, 5), (8, 3, 2, 500, 0, 5, 3, 10, 2, 5), (9, 3, 3, 0, 15, 8, 3, 10, 4, 5), (10, 4, 1, 250, 0, 3, 3, 10, 1, 5), (11, 4, 2, 500, 0, 5, 3, 10, 2, 5), (12, 4, 3, 0, 15, 8, 3, 10, 4, 5), (13, 5, 1, 250, 0, 3, 3, 10, 1, 5), (14, 5, 2, 500, 0, 5, 3, 10, 2, 5), (15, 5, 3, 0, 15, 8, 3, 10, 4, 5);
CREATE TABLE DecorateSeafood (Id INTEGER, IdItem INTEGER, Rank INTEGER, PriceCoin INTEGER, PriceGem INTEGER, PriceTime INTEGER, PercentWisk INTEGER, PercentCoinAll INTEGER, TimeWait INTEGER, PercentCoinItem INTEGER);
INSERT INTO DecorateSeafood VALUES (1, 1, 1, 250, 0, 3, 2, 5, 1, 3), (2, 1, 2, 500, 0, 5, 2, 5, 2, 3), (3, 1, 3, 0, 15, 8, 2, 5, 4, 3), (4, 2, 1, 250, 0, 3, 2, 5, 1, 3), (5, 2, 2, 500, 0, 5, 2, 5, 2, 3), (6, 2, 3, 0, 15, 8, 2, 5, 4, 3), (7, 3, 1, 250, 0, 3, 3, 10, 1, 5), (8, 3, 2, 500, 0, 5, 3, 10, 2, 5), (9, 3, 3, 0, 15, 8, 3, 10, 4, 5), (10, 4, 1, 250, 0, 3, 3, 10, 1, 5), (11, 4, 2, 500, 0, 5, 3, 10, 2, 5), (12, 4, 3, 0, 15, 8, 3, 10, 4, 5), (13, 5, 1, 250, 0, 3, 3, 10, 1, 5), (14, 5, 2, 500, 0, 5, 3, 10, 2, 5), (15, 5, 3, 0, 15, 8, 3, 10, 4, 5);
CREATE TABLE DecorateIceCream (Id INTEGER, IdItem INTEGER, Rank INTEGER, PriceCoin INTEGER, PriceGem INTEGER, PriceTime INTEGER, PercentWisk INTEGER, PercentCoinAll INTEGER, TimeWait INTEGER, PercentCoinItem INTEGER);
INSERT INTO DecorateIceCream VALUES (1, 1, 1, 250, 0, 3, 2, 5, 1, 3), (2, 1, 2, 500, 0, 5, 2, 5, 2, 3), (3, 1, 3, 0, 15, 8, 2, 5, 4, 3), (4, 2, 1, 250, 0, 3, 2, 5, 1, 3), (5, 2, 2, 500, 0, 5, 2, 5, 2, 3), (6, 2, 3, 0, 15, 8, 2, 5, 4, 3), (7, 3, 1, 250, 0, 3, 3, 10, 1, 5), (8, 3, 2, 500, 0, 5, 3, 10, 2, 5), (9, 3, 3, 0, 15, 8, 3, 10, 4, 5), (10, 4, 1, 250, 0, 3, 3, 10, 1, 5), (11, 4, 2, 500, 0, 5, 3, 10, 2, 5), (12, 4, 3, 0, 15, 8, 3, 10, 4, 5), (13, 5, 1, 250, 0, 3, 3, 10, 1, 5), (14, 5, 2, 500, 0, 5, 3, 10, 2, 5), (15, 5, 3, 0, 15, 8, 3, 10, 4, 5);
-- SingleParams as TimerHeart reads it: column 3 is the wait for a heart (minutes), then 10 the gems to
-- skip a level, 13 snow, 14 the level that unlocks Cupid, 15 the remote download switch, 16 the rate box,
-- 17 the gems-to-coins exchange rate.
ALTER TABLE SingleParams ADD COLUMN Param9 INTEGER DEFAULT 0;
ALTER TABLE SingleParams ADD COLUMN GemSkipGame INTEGER DEFAULT 10;
ALTER TABLE SingleParams ADD COLUMN Param11 INTEGER DEFAULT 0;
ALTER TABLE SingleParams ADD COLUMN Param12 INTEGER DEFAULT 0;
ALTER TABLE SingleParams ADD COLUMN TurnOnSnow INTEGER DEFAULT 0;
ALTER TABLE SingleParams ADD COLUMN UnlockCupidLv INTEGER DEFAULT 0;
ALTER TABLE SingleParams ADD COLUMN DownloadRemoteServer INTEGER DEFAULT 0;
ALTER TABLE SingleParams ADD COLUMN IsRateBox INTEGER DEFAULT 0;
ALTER TABLE SingleParams ADD COLUMN ExchangeRate INTEGER DEFAULT 100;
UPDATE SingleParams SET Param3 = 30 WHERE Level = 1;

-- Level 1: gem packs, gem-pack gems, the starter pack (coins, gems, happy hour, lollipop, groceries,
-- unlimited-lives seconds), the pantry (coins at level 1, boosts 1 and 2, coins at level 2).
-- Level 2: the packs' US$ amounts (1-3 packs, 4 pantry, 7/9/11 packs 4-6, 13 starter pack, 14 its sale).
CREATE TABLE IAP (Level INTEGER, V1 INTEGER, V2 INTEGER, V3 INTEGER, V4 INTEGER, V5 INTEGER, V6 INTEGER, V7 INTEGER, V8 INTEGER,
  V9 INTEGER, V10 INTEGER, V11 INTEGER, V12 INTEGER, V13 INTEGER, V14 INTEGER, V15 INTEGER, V16 INTEGER);
INSERT INTO IAP VALUES (1, 100, 550, 1200, 2500, 6500, 14000, 4000, 300, 10, 3, 5, 86400, 20000, 3, 3, 40000),
  (2, 1, 5, 10, 3, 0, 0, 20, 0, 50, 0, 100, 0, 5, 3, 0, 0);

-- Level 1: the lucky box's amounts; level 2: their percents.
CREATE TABLE LuckyBoxNew (Level INTEGER, V1 INTEGER, V2 INTEGER, V3 INTEGER, V4 INTEGER, V5 INTEGER, V6 INTEGER, V7 INTEGER, V8 INTEGER, V9 INTEGER);
INSERT INTO LuckyBoxNew VALUES (1, 100, 1, 1, 1, 1, 1, 1, 1, 1), (2, 40, 10, 10, 10, 10, 5, 5, 5, 5);

-- Gems and coins for connecting, liking, following and inviting.
CREATE TABLE RewardFreeCoinGem (Level INTEGER, V1 INTEGER, V2 INTEGER, V3 INTEGER, V4 INTEGER, V5 INTEGER, V6 INTEGER, V7 INTEGER, V8 INTEGER);
INSERT INTO RewardFreeCoinGem VALUES (1, 5, 5, 5, 5, 100, 100, 100, 100);

CREATE TABLE TimeBurnItem (Level INTEGER, TimeBurnItemBurger REAL, TimeBurnItem REAL);
INSERT INTO TimeBurnItem VALUES (1, 10, 8);

-- The daily lucky box by slot (coins, gems, happy hour, lollipop, groceries, no-fire, x2, time): level 1 the
-- amounts, level 2 the percents (summing to 100) and, last, the boost shop's sale percent.
CREATE TABLE DailyRewardIAP (Level INTEGER, V1 INTEGER, V2 INTEGER, V3 INTEGER, V4 INTEGER, V5 INTEGER, V6 INTEGER, V7 INTEGER, V8 INTEGER, V9 INTEGER);
INSERT INTO DailyRewardIAP VALUES (1, 200, 2, 1, 1, 1, 1, 1, 1, 0), (2, 30, 10, 10, 10, 10, 10, 10, 10, 20);

-- The weekend quest's rewards after 6 and 12 levels (coins, gems, lollipop, no-fire, x2, time, unlimited lives s).
CREATE TABLE QuestWeekend (Level INTEGER, V1 INTEGER, V2 INTEGER, V3 INTEGER, V4 INTEGER, V5 INTEGER, V6 INTEGER, V7 INTEGER);
INSERT INTO QuestWeekend VALUES (1, 500, 5, 1, 1, 1, 1, 0), (2, 1000, 10, 2, 2, 2, 2, 3600);

-- Boost prices in gems (happy hour, lollipop, groceries, no-fire, fast cook, x2, an endless ticket): level 1
-- for one, level 2 for three.
CREATE TABLE PriceBoost (Level INTEGER, Ice INTEGER, Cake INTEGER, Server INTEGER, NoBurn INTEGER, FastCook INTEGER, DoubleCoin INTEGER, Ticket INTEGER);
INSERT INTO PriceBoost VALUES (1, 5, 5, 5, 5, 5, 5, 5), (2, 12, 12, 12, 12, 12, 12, 12);

-- The gem ladders of "need more time", "need more customers" and the second chance.
CREATE TABLE PriceNMT (Level INTEGER, NMT1 INTEGER, NMT2 INTEGER, NMT3 INTEGER, NMT4 INTEGER, NMT5 INTEGER,
  NMC1 INTEGER, NMC2 INTEGER, NMC3 INTEGER, NMC4 INTEGER, NMC5 INTEGER, NSC1 INTEGER, NSC2 INTEGER, NSC3 INTEGER, NSC4 INTEGER, NSC5 INTEGER);
INSERT INTO PriceNMT VALUES (1, 10, 15, 20, 25, 30, 10, 15, 20, 25, 30, 10, 15, 20, 25, 30);

-- Bundles 1-4, VIP 1-3 (types 5-7) and the normal pack (type 8): gems, x2, no-fire, time, lollipop, happy
-- hour, groceries, endless tickets.
CREATE TABLE IAPBundles (type INTEGER, Whisk INTEGER, X2 INTEGER, Pan INTEGER, Time INTEGER, Cake INTEGER, Ice INTEGER, Serve INTEGER, Tickets INTEGER);
INSERT INTO IAPBundles VALUES (1, 100, 2, 2, 2, 2, 2, 2, 1), (2, 250, 4, 4, 4, 4, 4, 4, 2), (3, 600, 8, 8, 8, 8, 8, 8, 4),
  (4, 1500, 15, 15, 15, 15, 15, 15, 8), (5, 10, 1, 1, 1, 1, 1, 1, 0), (6, 20, 2, 2, 2, 2, 2, 2, 1),
  (7, 40, 3, 3, 3, 3, 3, 3, 2), (8, 300, 0, 0, 0, 0, 0, 0, 1);

-- The daily goals' rewards: 7 days (level 1 amounts, level 2 percents), hard tasks (levels 3 and 4).
CREATE TABLE DailyTaskReward (Level INTEGER, Param1 INTEGER, V2 INTEGER, V3 INTEGER, V4 INTEGER, V5 INTEGER, V6 INTEGER, V7 INTEGER, V8 INTEGER, V9 INTEGER);
INSERT INTO DailyTaskReward VALUES (1, 0, 1000, 20, 2, 2, 2, 2, 2, 2), (2, 0, 30, 10, 10, 10, 10, 10, 10, 10),
  (3, 0, 300, 5, 1, 1, 1, 1, 1, 1), (4, 0, 30, 10, 10, 10, 10, 10, 10, 10);

-- The starter-pack offer: on (1), the weekdays it runs (Monday to Sunday), the first offer's delay, the
-- countdown switch.
CREATE TABLE TimeOfferStarterPack (Level INTEGER, CheckOffer INTEGER, Param2 INTEGER, Mon INTEGER, Tue INTEGER, Wed INTEGER, Thu INTEGER,
  Fri INTEGER, Sat INTEGER, Sun INTEGER, FirstTimeOffer INTEGER, ShowCountDown INTEGER);
INSERT INTO TimeOfferStarterPack VALUES (1, 1, 0, 0, 0, 0, 0, 1, 1, 1, 24, 1);

-- The daily happiness tasks: title, coins (or, with none, gems) and the wait in seconds before the claim.
CREATE TABLE DailyHappiness (Type INTEGER, Title TEXT, Coin INTEGER, Whisk INTEGER, TimeElapse INTEGER);
INSERT INTO DailyHappiness VALUES (1, 'Play a level', 100, 0, 0), (2, 'Visit the shop', 150, 0, 30), (3, 'Decorate', 0, 2, 60),
  (4, 'Upgrade the kitchen', 200, 0, 120), (5, 'All tasks done', 0, 5, 0);

-- The endless stages' rewards (SupportEndless, by Stage): coins, gems, happy hour, lollipop, groceries,
-- tickets, and from stage 7 a percent of the score added to the coins.
CREATE TABLE RewardEndless (Stage INTEGER, Coin INTEGER, Gem INTEGER, HappyHour INTEGER, Lollipop INTEGER, Groceries INTEGER, Ticket INTEGER, PercentCoin INTEGER);
INSERT INTO RewardEndless VALUES (1, 100, 0, 0, 0, 0, 0, 0), (2, 200, 1, 0, 0, 0, 0, 0), (3, 300, 1, 1, 0, 0, 0, 0),
  (4, 400, 2, 1, 1, 0, 0, 0), (5, 500, 2, 1, 1, 1, 0, 0), (6, 600, 3, 1, 1, 1, 1, 0), (7, 700, 3, 2, 1, 1, 1, 5),
  (8, 800, 4, 2, 2, 1, 1, 10), (9, 900, 4, 2, 2, 2, 1, 15), (10, 1000, 5, 2, 2, 2, 2, 20);

-- The kitchens' cook times and prices (Value, column 2) by product and rank
INSERT INTO UpgradeMexican (IdProduct, Rank, Value) VALUES (1, 1, 7), (1, 2, 6), (1, 3, 5), (2, 1, 7), (2, 2, 6), (2, 3, 5), (5, 1, 2), (5, 2, 3), (5, 3, 4), (6, 1, 5), (6, 2, 7), (6, 3, 9), (7, 1, 2), (7, 2, 3), (7, 3, 4), (8, 1, 5), (8, 2, 7), (8, 3, 9), (9, 1, 2), (9, 2, 3), (9, 3, 4), (10, 1, 3), (10, 2, 4), (10, 3, 5), (11, 1, 5), (11, 2, 7), (11, 3, 9), (13, 1, 3), (13, 2, 4), (13, 3, 5), (15, 1, 10), (15, 2, 8), (15, 3, 6), (16, 1, 2), (16, 2, 3), (16, 3, 4), (17, 1, 5), (17, 2, 7), (17, 3, 9);
INSERT INTO UpgradeDonut (IdProduct, Rank, Value) VALUES (6, 1, 2), (6, 2, 3), (6, 3, 4), (7, 1, 10), (7, 2, 8), (7, 3, 6), (8, 1, 3), (8, 2, 4), (8, 3, 5), (9, 1, 2), (9, 2, 3), (9, 3, 4), (11, 1, 10), (11, 2, 8), (11, 3, 6), (12, 1, 3), (12, 2, 4), (12, 3, 5);
INSERT INTO UpgradeCakeShop (IdProduct, Rank, Value) VALUES (1, 1, 5), (1, 2, 7), (1, 3, 9), (3, 1, 7), (3, 2, 6), (3, 3, 5), (4, 1, 3), (4, 2, 4), (4, 3, 5), (7, 1, 2), (7, 2, 3), (7, 3, 4), (8, 1, 2), (8, 2, 3), (8, 3, 4), (9, 1, 2), (9, 2, 3), (9, 3, 4), (10, 1, 2), (10, 2, 3), (10, 3, 4), (11, 1, 2), (11, 2, 3), (11, 3, 4), (12, 1, 5), (12, 2, 7), (12, 3, 9), (13, 1, 7), (13, 2, 6), (13, 3, 5);
INSERT INTO UpgradeIceCream (IdProduct, Rank, Value) VALUES (1, 1, 7), (1, 2, 6), (1, 3, 5), (2, 1, 5), (2, 2, 7), (2, 3, 9), (3, 1, 2), (3, 2, 3), (3, 3, 4), (4, 1, 2), (4, 2, 3), (4, 3, 4), (5, 1, 2), (5, 2, 3), (5, 3, 4), (7, 1, 7), (7, 2, 6), (7, 3, 5), (9, 1, 5), (9, 2, 7), (9, 3, 9), (10, 1, 2), (10, 2, 3), (10, 3, 4), (11, 1, 2), (11, 2, 3), (11, 3, 4), (12, 1, 2), (12, 2, 3), (12, 3, 4), (14, 1, 3), (14, 2, 4), (14, 3, 5);
INSERT INTO UpgradeSubway (IdProduct, Rank, Value) VALUES (2, 1, 7), (2, 2, 6), (2, 3, 5), (5, 1, 5), (5, 2, 7), (5, 3, 9), (6, 1, 5), (6, 2, 7), (6, 3, 9), (7, 1, 5), (7, 2, 7), (7, 3, 9), (8, 1, 3), (8, 2, 4), (8, 3, 5), (9, 1, 10), (9, 2, 8), (9, 3, 6), (10, 1, 10), (10, 2, 8), (10, 3, 6), (11, 1, 2), (11, 2, 3), (11, 3, 4), (12, 1, 2), (12, 2, 3), (12, 3, 4), (13, 1, 2), (13, 2, 3), (13, 3, 4), (14, 1, 3), (14, 2, 4), (14, 3, 5);
CREATE TABLE UpgradePizza (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradePizza (IdProduct, Rank, Value) VALUES (1, 1, 7), (1, 2, 6), (1, 3, 5), (2, 1, 5), (2, 2, 7), (2, 3, 9), (4, 1, 2), (4, 2, 3), (4, 3, 4), (5, 1, 2), (5, 2, 3), (5, 3, 4), (6, 1, 2), (6, 2, 3), (6, 3, 4), (7, 1, 2), (7, 2, 3), (7, 3, 4), (8, 1, 3), (8, 2, 4), (8, 3, 5), (9, 1, 10), (9, 2, 8), (9, 3, 6), (10, 1, 10), (10, 2, 8), (10, 3, 6), (11, 1, 5), (11, 2, 7), (11, 3, 9), (12, 1, 2), (12, 2, 3), (12, 3, 4);
-- burger restaurant (scene 3)
-- The burger kitchen at rank 0 and 1: 1 the pan's cook time (rank Round_Pan_Num - 1), 3 bun, 6 soda price,
-- 7 cheese, 9 the soda's pour time.
INSERT INTO UpgradeBurger VALUES (1, 0, 3, 1, 'Pan', 0, 0, 0), (3, 1, 4, 1, 'Bun', 0, 0, 0), (6, 1, 6, 1, 'Soda', 0, 0, 0),
    (7, 1, 2, 1, 'Cheese', 0, 0, 0), (9, 1, 2, 1, 'Soda', 0, 0, 0);
-- UpgradeSushi rank 1 (IdProduct: 1 rice time, 3 rice, 4 seaweed, 5 tuna, 6 salmon, 7 avocado, 8 wasabi, 9 ginger,
-- 10 soup time, 11 soup price, 12 onion, 14 tea price). UpgradeSeafood rank 1 (1 fish time, 2 lobster time, 5 fish,
-- 6 lobster, 7 fish sauce, 8 coke price, 9 coke time, 10 soup time, 11 lobster sauce, 12 lemon, 13 lettuce, 14 soup price).
INSERT INTO UpgradeSushi VALUES (1, 1, 3, 131, 'Rice pan', 0, 0, 0), (3, 1, 5, 131, 'Rice', 0, 0, 0), (4, 1, 2, 131, 'Seaweed', 0, 0, 0), (5, 1, 4, 131, 'Tuna', 0, 0, 0), (6, 1, 6, 131, 'Salmon', 0, 0, 0), (7, 1, 3, 131, 'Avocado', 0, 0, 0), (8, 1, 1, 131, 'Wasabi', 0, 0, 0), (9, 1, 2, 131, 'Ginger', 0, 0, 0), (10, 1, 4, 131, 'Soup', 0, 0, 0), (11, 1, 7, 131, 'Soup pan', 0, 0, 0), (12, 1, 3, 131, 'Onion', 0, 0, 0), (14, 1, 4, 131, 'Tea', 0, 0, 0);
CREATE TABLE UpgradeSeafood (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeSeafood VALUES (1, 1, 3, 191, 'Fish pan', 0, 0, 0), (2, 1, 4, 191, 'Lobster pan', 0, 0, 0), (5, 1, 6, 191, 'Fish', 0, 0, 0), (6, 1, 9, 191, 'Lobster', 0, 0, 0), (7, 1, 2, 191, 'Fish sauce', 0, 0, 0), (8, 1, 3, 191, 'Coke', 0, 0, 0), (9, 1, 2, 191, 'Coke machine', 0, 0, 0), (10, 1, 4, 191, 'Soup machine', 0, 0, 0), (11, 1, 2, 191, 'Lobster sauce', 0, 0, 0), (12, 1, 1, 191, 'Lemon', 0, 0, 0), (13, 1, 1, 191, 'Lettuce', 0, 0, 0), (14, 1, 5, 191, 'Soup', 0, 0, 0);

-- issue 18: a paid spin of the wheel costs gems (LoadData.OnGetPriceSpin reads the nth paid spin's price from row n).
UPDATE SpinWheel SET PriceGem = 5 WHERE PriceGem = 0;
