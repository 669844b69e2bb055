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
