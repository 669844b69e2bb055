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
INSERT INTO GamePlayCakeShop VALUES (16, 1, 1, 0, 0, 6, 150, 3, 6, 20, 2, 1, 2, 0, 100);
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

-- area 4b: Mexican, donut, cake, ice cream, deli, pizza
-- Upgrade tables: IdProduct, Rank (the upgrade level, or the pan count for pan times), Value
-- (column 2:
-- seconds for times, coins for prices), ranks 1 to 3.
-- Mexican (DragButton1): 1 burrito pan and 2 taco pan times, 14 soda and 15 guacamole machine
-- times; prices 17 burrito, 6 taco, 8 meat burrito, 11 meat taco, 5 rice, 9 salad, 16 tomato, 7
-- cheese, 13 soda, 10 guacamole
CREATE TABLE UpgradeMexican (IdProduct INTEGER, Rank INTEGER, Value INTEGER);
INSERT INTO UpgradeMexican VALUES (1, 1, 7), (1, 2, 6), (1, 3, 5), (2, 1, 7), (2, 2, 6), (2, 3, 5),
(5, 1, 2), (5, 2, 3), (5, 3, 4), (6, 1, 5), (6, 2, 7), (6, 3, 9), (7, 1, 2), (7, 2, 3), (7, 3, 4), (8, 1, 5),
(8, 2, 7), (8, 3, 9), (9, 1, 2), (9, 2, 3), (9, 3, 4), (10, 1, 3), (10, 2, 4), (10, 3, 5), (11, 1, 5),
(11, 2, 7), (11, 3, 9), (13, 1, 3), (13, 2, 4), (13, 3, 5), (14, 1, 10), (14, 2, 8), (14, 3, 6), (15, 1, 10),
(15, 2, 8), (15, 3, 6), (16, 1, 2), (16, 2, 3), (16, 3, 4), (17, 1, 5), (17, 2, 7), (17, 3, 9);
-- donut (DragButton2): 1 pan, 7 hole machine and 11 coffee times; prices 3 vanilla, 4 chocolate, 5
-- sugar, 6 chocolate icing, 9 swirl, 10 jelly, 8 holes, 12 coffee
CREATE TABLE UpgradeDonut (IdProduct INTEGER, Rank INTEGER, Value INTEGER);
INSERT INTO UpgradeDonut VALUES (1, 1, 7), (1, 2, 6), (1, 3, 5), (3, 1, 5), (3, 2, 7), (3, 3, 9), (4, 1, 5),
(4, 2, 7), (4, 3, 9), (5, 1, 2), (5, 2, 3), (5, 3, 4), (6, 1, 2), (6, 2, 3), (6, 3, 4), (7, 1, 10),
(7, 2, 8), (7, 3, 6), (8, 1, 3), (8, 2, 4), (8, 3, 5), (9, 1, 2), (9, 2, 3), (9, 3, 4), (10, 1, 2),
(10, 2, 3), (10, 3, 4), (11, 1, 10), (11, 2, 8), (11, 3, 6), (12, 1, 3), (12, 2, 4), (12, 3, 5);
-- cake shop (DragButton8): 3 vanilla pan, 13 canolli pan and 5 cream machine times; prices 1
-- vanilla, 12 canolli, 9 pink, 10 chocolate icing, 11 white, 6 strawberry, 7 chocolate flake, 8
-- blueberry, 4 cream
CREATE TABLE UpgradeCakeShop (IdProduct INTEGER, Rank INTEGER, Value INTEGER);
INSERT INTO UpgradeCakeShop VALUES (1, 1, 5), (1, 2, 7), (1, 3, 9), (3, 1, 7), (3, 2, 6), (3, 3, 5),
(4, 1, 3), (4, 2, 4), (4, 3, 5), (5, 1, 10), (5, 2, 8), (5, 3, 6), (6, 1, 2), (6, 2, 3), (6, 3, 4),
(7, 1, 2), (7, 2, 3), (7, 3, 4), (8, 1, 2), (8, 2, 3), (8, 3, 4), (9, 1, 2), (9, 2, 3), (9, 3, 4),
(10, 1, 2), (10, 2, 3), (10, 3, 4), (11, 1, 2), (11, 2, 3), (11, 3, 4), (12, 1, 5), (12, 2, 7), (12, 3, 9),
(13, 1, 7), (13, 2, 6), (13, 3, 5);
-- ice cream (DragButton9): 1 waffle pan, 7 cookie pan and 13 drink machine times; prices 2 waffle,
-- 9 cookie, 5 cream waffle, 3 sauce, 4 cherry, 10 cream cookie, 11 chocolate, 12 sprinkles, 14
-- drink
CREATE TABLE UpgradeIceCream (IdProduct INTEGER, Rank INTEGER, Value INTEGER);
INSERT INTO UpgradeIceCream VALUES (1, 1, 7), (1, 2, 6), (1, 3, 5), (2, 1, 5), (2, 2, 7), (2, 3, 9),
(3, 1, 2), (3, 2, 3), (3, 3, 4), (4, 1, 2), (4, 2, 3), (4, 3, 4), (5, 1, 2), (5, 2, 3), (5, 3, 4), (7, 1, 7),
(7, 2, 6), (7, 3, 5), (9, 1, 5), (9, 2, 7), (9, 3, 9), (10, 1, 2), (10, 2, 3), (10, 3, 4), (11, 1, 2),
(11, 2, 3), (11, 3, 4), (12, 1, 2), (12, 2, 3), (12, 3, 4), (13, 1, 10), (13, 2, 8), (13, 3, 6), (14, 1, 3),
(14, 2, 4), (14, 3, 5);
-- deli (DragButton7): 1 bread pan, 2 donut pan, 9 soda and 10 soup machine times; prices 5 bread, 7
-- meat, 6 donut, 11 salad, 12 cheese, 13 tomato, 8 soda, 14 soup
CREATE TABLE UpgradeSubway (IdProduct INTEGER, Rank INTEGER, Value INTEGER);
INSERT INTO UpgradeSubway VALUES (1, 1, 7), (1, 2, 6), (1, 3, 5), (2, 1, 7), (2, 2, 6), (2, 3, 5), (5, 1, 5),
(5, 2, 7), (5, 3, 9), (6, 1, 5), (6, 2, 7), (6, 3, 9), (7, 1, 5), (7, 2, 7), (7, 3, 9), (8, 1, 3), (8, 2, 4),
(8, 3, 5), (9, 1, 10), (9, 2, 8), (9, 3, 6), (10, 1, 10), (10, 2, 8), (10, 3, 6), (11, 1, 2), (11, 2, 3),
(11, 3, 4), (12, 1, 2), (12, 2, 3), (12, 3, 4), (13, 1, 2), (13, 2, 3), (13, 3, 4), (14, 1, 3), (14, 2, 4),
(14, 3, 5);
-- pizza (DragButton6): 1 oven, 10 chicken machine and 9 soda times; prices 2 base, 7 sauce, 6
-- mozzarella, 5 peppers, 4 mushrooms, 12 pepperoni, 8 soda, 11 chicken
CREATE TABLE UpgradePizza (IdProduct INTEGER, Rank INTEGER, Value INTEGER);
INSERT INTO UpgradePizza VALUES (1, 1, 7), (1, 2, 6), (1, 3, 5), (2, 1, 5), (2, 2, 7), (2, 3, 9), (4, 1, 2),
(4, 2, 3), (4, 3, 4), (5, 1, 2), (5, 2, 3), (5, 3, 4), (6, 1, 2), (6, 2, 3), (6, 3, 4), (7, 1, 2), (7, 2, 3),
(7, 3, 4), (8, 1, 3), (8, 2, 4), (8, 3, 5), (9, 1, 10), (9, 2, 8), (9, 3, 6), (10, 1, 10), (10, 2, 8),
(10, 3, 6), (11, 1, 5), (11, 2, 7), (11, 3, 9), (12, 1, 2), (12, 2, 3), (12, 3, 4);
