-- The game database that the storage server serves as Android/KBAndroid.db (GameConstan.LINK_DB).
-- Columns are read by position: keep their order.
CREATE TABLE NewVersion (Level INTEGER, Content TEXT, ForceUpdate TEXT, Version TEXT);
INSERT INTO NewVersion VALUES (1, 'New restaurants and levels.', 'NO', '1.0');

CREATE TABLE GameConstant (Level INTEGER, CoinReward INTEGER, GemReward INTEGER, PriceUnlockEndless INTEGER, PriceCoinUnlockEndless INTEGER, ShowSubscription TEXT, ShowVipPrivate TEXT);
INSERT INTO GameConstant VALUES (1, 3000, 150, 30, 20000, 'NO', 'NO');

CREATE TABLE GamePlayBurger (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
-- Level 2 is the time-bar tutorial's: happy customers (hearts) in 90 s, nothing burnt; the others are generated below.
INSERT INTO GamePlayBurger VALUES (2, 1, 13, 1, 90, 0, 6, 3, 6, 20, 2, 1, 2, 0, 80);
-- Level 14 is also the band's endless level (LevelScreen.SetDataBurger): 125 coins a stage, plain and cheese burgers (NUM_FOOD 2).
INSERT INTO GamePlayBurger VALUES (14, 1, 1, 0, 0, 20, 125, 3, 6, 20, 2, 1, 2, 0, 100);

CREATE TABLE MenuBurger (Id INTEGER, Level INTEGER, Class INTEGER, MaxBurger INTEGER, MaxBurger1 INTEGER, MaxBurger2 INTEGER, MaxBurger3 INTEGER, MaxBurger4 INTEGER, MaxBurger5 INTEGER, MaxCoca INTEGER, MaxFried INTEGER,
  Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER);

CREATE TABLE GamePlayCakeShop (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
CREATE TABLE GamePlayMexican (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
CREATE TABLE GamePlayDonut (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
CREATE TABLE GamePlaySubway (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
CREATE TABLE GamePlaySushi (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
CREATE TABLE GamePlayPizza (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
CREATE TABLE GamePlaySeafood (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
CREATE TABLE GamePlayIceCream (Level INTEGER, Class INTEGER, isFinish INTEGER, hardLevel INTEGER, TIME_LEVEL INTEGER, CUS_NUM INTEGER, STAR1 INTEGER, TimeCusMin REAL, TimeCusMax REAL, TIME_CUS REAL, NUM_FOOD INTEGER, FoodID1 INTEGER, FoodID2 INTEGER, FoodID3 INTEGER, PercentTimeBar INTEGER);
CREATE TABLE MenuCakeShop (Id INTEGER, Level INTEGER, Class INTEGER, MaxCake0 INTEGER, MaxCake1 INTEGER, MaxCake2 INTEGER, MaxCake3 INTEGER, MaxCake4 INTEGER, MaxCake5 INTEGER, MaxCake6 INTEGER, MaxCake7 INTEGER, MaxCake8 INTEGER, MaxCake9 INTEGER, MaxCake10 INTEGER, MaxCake11 INTEGER, MaxCake12 INTEGER, MaxCanolli INTEGER, MaxCream INTEGER, Extra18 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER, Order16 INTEGER);
CREATE TABLE MenuMexican (Id INTEGER, Level INTEGER, Class INTEGER, MaxBurrito INTEGER, MaxBurrito1 INTEGER, MaxBurrito2 INTEGER, Extra6 INTEGER, MaxTaco INTEGER, MaxTaco1 INTEGER, MaxTaco2 INTEGER, MaxTaco3 INTEGER, MaxTaco4 INTEGER, MaxTaco5 INTEGER, MaxTaco6 INTEGER, MaxTaco7 INTEGER, MaxGuacamol INTEGER, MaxCoca INTEGER, Extra17 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER, Order16 INTEGER, Order17 INTEGER, Order18 INTEGER, Order19 INTEGER);
CREATE TABLE MenuDonut (Id INTEGER, Level INTEGER, Class INTEGER, MaxVanilla0 INTEGER, MaxVanilla1 INTEGER, MaxVanilla2 INTEGER, MaxVanilla3 INTEGER, MaxVanilla4 INTEGER, MaxVanilla5 INTEGER, MaxChocolate0 INTEGER, MaxChocolate1 INTEGER, MaxChocolate2 INTEGER, MaxChocolate3 INTEGER, MaxChocolate4 INTEGER, MaxChocolate5 INTEGER, MaxHole INTEGER, MaxCoffee INTEGER, Extra17 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER, Order16 INTEGER, Order17 INTEGER, Order18 INTEGER, Order19 INTEGER);
CREATE TABLE MenuSubway (Id INTEGER, Level INTEGER, Class INTEGER, MaxSubway INTEGER, MaxSubway1 INTEGER, MaxSubway2 INTEGER, MaxSubway3 INTEGER, MaxSubway4 INTEGER, MaxSubway5 INTEGER, MaxSubway6 INTEGER, MaxSubway7 INTEGER, MaxCoca INTEGER, MaxDonut INTEGER, MaxSoup INTEGER, Extra14 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER, Order16 INTEGER, Order17 INTEGER, Order18 INTEGER, Order19 INTEGER, Order20 INTEGER, Order21 INTEGER);
CREATE TABLE MenuSushi (Id INTEGER, Level INTEGER, Class INTEGER, MaxSushi INTEGER, MaxSushi1 INTEGER, MaxSushi2 INTEGER, MaxSushi3 INTEGER, MaxSushi4 INTEGER, MaxSushi5 INTEGER, MaxSushi6 INTEGER, MaxSushi7 INTEGER, MaxSushi8 INTEGER, MaxSushi9 INTEGER, MaxSushi10 INTEGER, MaxSushi11 INTEGER, MaxSushi12 INTEGER, MaxSushi13 INTEGER, MaxSushi14 INTEGER, MaxSushi15 INTEGER, MaxSushi16 INTEGER, Extra20 INTEGER, MaxSoup INTEGER, MaxSoup1 INTEGER, MaxSoup2 INTEGER, MaxTea INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER);
CREATE TABLE MenuPizza (Id INTEGER, Level INTEGER, Class INTEGER, MaxPizza INTEGER, MaxPizza1 INTEGER, MaxPizza2 INTEGER, MaxPizza3 INTEGER, MaxPizza4 INTEGER, MaxPizza5 INTEGER, MaxPizza6 INTEGER, MaxPizza7 INTEGER, MaxPizza8 INTEGER, MaxPizza9 INTEGER, MaxPizza10 INTEGER, MaxPizza11 INTEGER, MaxPizza12 INTEGER, MaxCoca INTEGER, MaxChicken INTEGER, Extra18 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER);
CREATE TABLE MenuSeafood (Id INTEGER, Level INTEGER, Class INTEGER, MaxFish INTEGER, MaxFish1 INTEGER, MaxFish2 INTEGER, MaxFish3 INTEGER, MaxFish4 INTEGER, Extra8 INTEGER, MaxShrimp INTEGER, MaxShrimp1 INTEGER, MaxShrimp2 INTEGER, MaxShrimp3 INTEGER, MaxShrimp4 INTEGER, MaxCoca INTEGER, MaxSoup INTEGER, Extra16 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER, Order16 INTEGER, Order17 INTEGER, Order18 INTEGER);
CREATE TABLE MenuIceCream (Id INTEGER, Level INTEGER, Class INTEGER, MaxWaffle0 INTEGER, MaxWaffle1 INTEGER, MaxWaffle2 INTEGER, MaxWaffle3 INTEGER, Extra7 INTEGER, MaxCookie0 INTEGER, MaxCookie1 INTEGER, MaxCookie2 INTEGER, MaxCookie3 INTEGER, MaxBeer INTEGER, Extra13 INTEGER, Order1 INTEGER, Order2 INTEGER, Order3 INTEGER, Order4 INTEGER, Order5 INTEGER, Order6 INTEGER, Order7 INTEGER, Order8 INTEGER, Order9 INTEGER, Order10 INTEGER, Order11 INTEGER, Order12 INTEGER, Order13 INTEGER, Order14 INTEGER, Order15 INTEGER, Order16 INTEGER);
-- Every level 1-250 in classes 1-3 (a level's replays, LevelUp clamped to 1-3), generated a restaurant a band.
CREATE TEMP TABLE Lv AS WITH RECURSIVE n(Level) AS (SELECT 1 UNION ALL SELECT Level + 1 FROM n WHERE Level < 250)
  SELECT Level, Class FROM n, (SELECT 1 AS Class UNION ALL SELECT 2 UNION ALL SELECT 3);
-- Burger restaurant (levels 1-15): coin goals; CUS_NUM = 4 + Level/2 + Class, STAR1 = 3 x CUS_NUM (half the
-- cheapest dish, the 6-coin soda); FoodID1 = burger recipes served (1 plain, 2 cheese at 2, 3 lettuce at 4,
-- 4 bacon at 6, 5 tomato at 9), FoodID2 = soda from level 2; each unlocked menu entry gets an even share of
-- CUS_NUM (entries 7 soda and 2 cheese at 2, 6 burger+soda at 3), each served recipe a quota of its orders + Order6.
INSERT INTO GamePlayBurger SELECT Level, Class, 1, 0, 0, (4 + Level / 2 + Class), 3 * (4 + Level / 2 + Class),
  3, 6, CASE WHEN Level < 3 THEN 20 ELSE 25 END, CASE WHEN Level < 2 THEN 1 WHEN Level < 4 THEN 2 WHEN Level < 6 THEN 3 WHEN Level < 9 THEN 4 ELSE 5 END, CASE WHEN Level < 2 THEN 1 WHEN Level < 4 THEN 2 WHEN Level < 6 THEN 3 WHEN Level < 9 THEN 4 ELSE 5 END, CASE WHEN Level < 2 THEN 0 ELSE 1 END, 0, 100
  FROM Lv WHERE Level BETWEEN 1 AND 15 AND NOT EXISTS (SELECT 1 FROM GamePlayBurger g WHERE g.Level = Lv.Level AND g.Class = Lv.Class);
INSERT INTO MenuBurger SELECT Level * 10 + Class, Level, Class,
  o1 + o2 + o3 + o4 + o5 + o6,
  CASE WHEN r >= 1 THEN o1 + o6 ELSE 0 END,
  CASE WHEN r >= 2 THEN o2 + o6 ELSE 0 END,
  CASE WHEN r >= 3 THEN o3 + o6 ELSE 0 END,
  CASE WHEN r >= 4 THEN o4 + o6 ELSE 0 END,
  CASE WHEN r >= 5 THEN o5 + o6 ELSE 0 END,
  o6 + o7,
  0,
  o1, o2, o3, o4, o5, o6, o7
  FROM (SELECT Level, Class, r,
    CASE WHEN n > 0 THEN (C + n - 1) / n ELSE 0 END AS o1,
    CASE WHEN n > 1 THEN (C + n - 2) / n ELSE 0 END AS o2,
    CASE WHEN n > 4 THEN (C + n - 5) / n ELSE 0 END AS o3,
    CASE WHEN n > 5 THEN (C + n - 6) / n ELSE 0 END AS o4,
    CASE WHEN n > 6 THEN (C + n - 7) / n ELSE 0 END AS o5,
    CASE WHEN n > 3 THEN (C + n - 4) / n ELSE 0 END AS o6,
    CASE WHEN n > 2 THEN (C + n - 3) / n ELSE 0 END AS o7
  FROM (SELECT Level, Class, (4 + Level / 2 + Class) AS C, CASE WHEN Level < 2 THEN 1 WHEN Level < 3 THEN 3 WHEN Level < 4 THEN 4 WHEN Level < 6 THEN 5 WHEN Level < 9 THEN 6 ELSE 7 END AS n, CASE WHEN Level < 2 THEN 1 WHEN Level < 4 THEN 2 WHEN Level < 6 THEN 3 WHEN Level < 9 THEN 4 ELSE 5 END AS r FROM Lv WHERE Level BETWEEN 1 AND 15 AND NOT EXISTS (SELECT 1 FROM MenuBurger g WHERE g.Level = Lv.Level AND g.Class = Lv.Class)));
-- Cake shop (levels 16-40): coin goals; CUS_NUM = 5 + (Level-16)/3 + Class, STAR1 = CUS_NUM x 5 / 2 (half the
-- cheapest dish, the 5-coin canolli); FoodID1 = toppings shown (1 strawberry, 2 pink at 19, 3 flake at 23, 4 white
-- at 28, 5 blueberry at 34), FoodID2 = 1 (canolli), FoodID3 unread; each unlocked combination (1 K, 2 N, 6 KC at 17,
-- 5 KN at 19, 4 KK at 21, 8 NC at 23, 14 KNC at 26, 12 KKC at 29, 11 KKN at 32, 10 KKK at 35, 15 KCC at 38) gets an
-- even share of CUS_NUM; MaxCake0/Canolli/Cream = the cakes/canolli/creams ordered, each served cake an even share.
INSERT INTO GamePlayCakeShop SELECT Level, Class, 1, 0, 0, (5 + (Level - 16) / 3 + Class), (5 + (Level - 16) / 3 + Class) * 5 / 2,
  3, 6, CASE WHEN Level < 17 THEN 20 WHEN Level < 26 THEN 25 ELSE 30 END, 2, CASE WHEN Level < 19 THEN 1 WHEN Level < 23 THEN 2 WHEN Level < 28 THEN 3 WHEN Level < 34 THEN 4 ELSE 5 END, 1, 0, 100
  FROM Lv WHERE Level BETWEEN 16 AND 40 AND NOT EXISTS (SELECT 1 FROM GamePlayCakeShop g WHERE g.Level = Lv.Level AND g.Class = Lv.Class);
INSERT INTO MenuCakeShop SELECT Level * 10 + Class, Level, Class,
  (o1 + o6 + o5 + 2 * o4 + o14 + 2 * o12 + 2 * o11 + 3 * o10 + o15),
  0,
  CASE WHEN f >= 3 THEN ((o1 + o6 + o5 + 2 * o4 + o14 + 2 * o12 + 2 * o11 + 3 * o10 + o15) + f) / (f + 1) ELSE 0 END,
  CASE WHEN f >= 1 THEN ((o1 + o6 + o5 + 2 * o4 + o14 + 2 * o12 + 2 * o11 + 3 * o10 + o15) + f) / (f + 1) ELSE 0 END,
  0,
  0,
  0,
  0,
  0,
  CASE WHEN f >= 5 THEN ((o1 + o6 + o5 + 2 * o4 + o14 + 2 * o12 + 2 * o11 + 3 * o10 + o15) + f) / (f + 1) ELSE 0 END,
  CASE WHEN f >= 2 THEN ((o1 + o6 + o5 + 2 * o4 + o14 + 2 * o12 + 2 * o11 + 3 * o10 + o15) + f) / (f + 1) ELSE 0 END,
  CASE WHEN f >= 0 THEN ((o1 + o6 + o5 + 2 * o4 + o14 + 2 * o12 + 2 * o11 + 3 * o10 + o15) + f) / (f + 1) ELSE 0 END,
  CASE WHEN f >= 4 THEN ((o1 + o6 + o5 + 2 * o4 + o14 + 2 * o12 + 2 * o11 + 3 * o10 + o15) + f) / (f + 1) ELSE 0 END,
  (o2 + o5 + o8 + o14 + o11),
  (o6 + o8 + o14 + o12 + 2 * o15),
  0,
  o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13, o14, o15, o16
  FROM (SELECT Level, Class, f,
    CASE WHEN n > 0 THEN (C + n - 1) / n ELSE 0 END AS o1,
    CASE WHEN n > 1 THEN (C + n - 2) / n ELSE 0 END AS o2,
    0 AS o3,
    CASE WHEN n > 4 THEN (C + n - 5) / n ELSE 0 END AS o4,
    CASE WHEN n > 3 THEN (C + n - 4) / n ELSE 0 END AS o5,
    CASE WHEN n > 2 THEN (C + n - 3) / n ELSE 0 END AS o6,
    0 AS o7,
    CASE WHEN n > 5 THEN (C + n - 6) / n ELSE 0 END AS o8,
    0 AS o9,
    CASE WHEN n > 9 THEN (C + n - 10) / n ELSE 0 END AS o10,
    CASE WHEN n > 8 THEN (C + n - 9) / n ELSE 0 END AS o11,
    CASE WHEN n > 7 THEN (C + n - 8) / n ELSE 0 END AS o12,
    0 AS o13,
    CASE WHEN n > 6 THEN (C + n - 7) / n ELSE 0 END AS o14,
    CASE WHEN n > 10 THEN (C + n - 11) / n ELSE 0 END AS o15,
    0 AS o16
  FROM (SELECT Level, Class, (5 + (Level - 16) / 3 + Class) AS C, CASE WHEN Level < 17 THEN 2 WHEN Level < 19 THEN 3 WHEN Level < 21 THEN 4 WHEN Level < 23 THEN 5 WHEN Level < 26 THEN 6 WHEN Level < 29 THEN 7 WHEN Level < 32 THEN 8 WHEN Level < 35 THEN 9 WHEN Level < 38 THEN 10 ELSE 11 END AS n, CASE WHEN Level < 19 THEN 1 WHEN Level < 23 THEN 2 WHEN Level < 28 THEN 3 WHEN Level < 34 THEN 4 ELSE 5 END AS f FROM Lv WHERE Level BETWEEN 16 AND 40 AND NOT EXISTS (SELECT 1 FROM MenuCakeShop g WHERE g.Level = Lv.Level AND g.Class = Lv.Class)));
-- Mexican (levels 41-70): coin goals; customers n = 5 + (Level-41)/5 + Class (6..13), STAR1 = 5n (half of n x the
-- cheapest order, a 10-coin burrito or taco); rice at 44, lettuce 48, tomato 53, guacamole 58, cheese 63; the menu
-- is n orders: B x (n-(3+g)k), T, BT, BC x k each, BG x g*k (k = n/4, g = guacamole open); every quota covers its dish.
INSERT INTO GamePlayMexican SELECT Level, Class, 1, 0, 0, 5 + (Level - 41) / 5 + Class, 5 * (5 + (Level - 41) / 5 + Class),
  3, 6, 30, 2,
  CASE WHEN Level >= 44 THEN 2 ELSE 1 END,
  CASE WHEN Level >= 63 THEN 4 WHEN Level >= 53 THEN 3 WHEN Level >= 48 THEN 2 ELSE 1 END,
  CASE WHEN Level >= 58 THEN 1 ELSE 0 END, 100
  FROM Lv WHERE Level BETWEEN 41 AND 70 AND NOT EXISTS (SELECT 1 FROM GamePlayMexican g WHERE g.Level = Lv.Level AND g.Class = Lv.Class);
-- Id, Level, Class, MaxBurrito (all), MaxBurrito1-2 (ids 1-2), Extra6, MaxTaco (all), MaxTaco1-7 (ids 3-9), MaxGuacamol,
-- MaxCoca, Extra17, Order1-19 (1 B, 2 T, 6 BT, 7 BC, 8 BG used).
INSERT INTO MenuMexican SELECT Level * 10 + Class, Level, Class,
  n - k, n - k, CASE WHEN f1 >= 2 THEN n - k ELSE 0 END, 0,
  2 * k, 2 * k, CASE WHEN f2 >= 2 THEN 2 * k ELSE 0 END, CASE WHEN f2 >= 3 THEN 2 * k ELSE 0 END,
  CASE WHEN f2 >= 4 THEN 2 * k ELSE 0 END, CASE WHEN f2 >= 4 THEN 2 * k ELSE 0 END,
  CASE WHEN f2 >= 3 THEN 2 * k ELSE 0 END, CASE WHEN f2 >= 4 THEN 2 * k ELSE 0 END,
  g * k, k, 0,
  n - (3 + g) * k, k, 0, 0, 0, k, k, g * k, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0
  FROM (SELECT Level, Class, 5 + (Level - 41) / 5 + Class AS n, (5 + (Level - 41) / 5 + Class) / 4 AS k,
    CASE WHEN Level >= 44 THEN 2 ELSE 1 END AS f1,
    CASE WHEN Level >= 63 THEN 4 WHEN Level >= 53 THEN 3 WHEN Level >= 48 THEN 2 ELSE 1 END AS f2,
    CASE WHEN Level >= 58 THEN 1 ELSE 0 END AS g FROM Lv) AS Lv
  WHERE Level BETWEEN 41 AND 70 AND NOT EXISTS (SELECT 1 FROM MenuMexican m WHERE m.Level = Lv.Level AND m.Class = Lv.Class);
-- Donut shop (levels 71-100): coin goals; customers n = 5 + (Level-71)/5 + Class (6..13), STAR1 = 5n (half of n x the
-- cheapest order, a 10-coin plain donut); vanilla, chocolate and icing from 71, sugar 74, jelly 79, holes 85, swirl 91;
-- the menu is n orders: V x (n-(3+h)k), S, VS, VC x k each, VH x h*k (k = n/4, h = holes open); every quota covers its dish.
INSERT INTO GamePlayDonut SELECT Level, Class, 1, 0, 0, 5 + (Level - 71) / 5 + Class, 5 * (5 + (Level - 71) / 5 + Class),
  3, 6, 30, 2,
  CASE WHEN Level >= 91 THEN 4 WHEN Level >= 79 THEN 3 WHEN Level >= 74 THEN 2 ELSE 1 END,
  1,
  CASE WHEN Level >= 85 THEN 1 ELSE 0 END, 100
  FROM Lv WHERE Level BETWEEN 71 AND 100 AND NOT EXISTS (SELECT 1 FROM GamePlayDonut g WHERE g.Level = Lv.Level AND g.Class = Lv.Class);
-- Id, Level, Class, MaxVanilla0 (all), MaxVanilla1-5 (ids 1-5), MaxChocolate0 (all), MaxChocolate1-5 (ids 6-10), MaxHole,
-- MaxCoffee, Extra17, Order1-19 (1 V, 2 S, 6 VS, 7 VC, 8 VH used). Ids 2, 3, 9, 10 cannot be made (no plate reaches them).
INSERT INTO MenuDonut SELECT Level * 10 + Class, Level, Class,
  n - k, n - k, 0, 0, CASE WHEN f1 >= 2 THEN n - k ELSE 0 END, CASE WHEN f1 >= 3 THEN n - k ELSE 0 END,
  2 * k, 2 * k, 2 * k, CASE WHEN f1 >= 4 THEN 2 * k ELSE 0 END, 0, 0,
  h * k, k, 0,
  n - (3 + h) * k, k, 0, 0, 0, k, k, h * k, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0
  FROM (SELECT Level, Class, 5 + (Level - 71) / 5 + Class AS n, (5 + (Level - 71) / 5 + Class) / 4 AS k,
    CASE WHEN Level >= 91 THEN 4 WHEN Level >= 79 THEN 3 WHEN Level >= 74 THEN 2 ELSE 1 END AS f1,
    CASE WHEN Level >= 85 THEN 1 ELSE 0 END AS h FROM Lv) AS Lv
  WHERE Level BETWEEN 71 AND 100 AND NOT EXISTS (SELECT 1 FROM MenuDonut m WHERE m.Level = Lv.Level AND m.Class = Lv.Class);
-- Deli (Subway, levels 101-130): coin goals; customers n = 5 + (Level-101)/5 + Class (6..13), STAR1 = 5n (half of n x
-- the cheapest order, a 10-coin meat sandwich); meat and lettuce from 101, donut 106, cheese 112, soup 118, tomato 124;
-- the menu is n orders: W x (n-(2+d+u)k), WW, WS x k each, WD x d*k, WU x u*k (k = n/4, d/u = donut/soup open).
INSERT INTO GamePlaySubway SELECT Level, Class, 1, 0, 0, 5 + (Level - 101) / 5 + Class, 5 * (5 + (Level - 101) / 5 + Class),
  3, 6, 30, 2,
  CASE WHEN Level >= 124 THEN 4 WHEN Level >= 112 THEN 3 ELSE 1 END,
  CASE WHEN Level >= 106 THEN 1 ELSE 0 END,
  CASE WHEN Level >= 118 THEN 1 ELSE 0 END, 100
  FROM Lv WHERE Level BETWEEN 101 AND 130 AND NOT EXISTS (SELECT 1 FROM GamePlaySubway g WHERE g.Level = Lv.Level AND g.Class = Lv.Class);
-- Id, Level, Class, MaxSubway (all), MaxSubway1-7 (sandwich ids 1-7), MaxCoca, MaxDonut, MaxSoup, Extra14, Order1-21
-- (1 W, 5 WW, 6 WD, 7 WS, 8 WU used).
INSERT INTO MenuSubway SELECT Level * 10 + Class, Level, Class,
  n + k, n + k, n + k, CASE WHEN f1 >= 3 THEN n + k ELSE 0 END, CASE WHEN f1 >= 3 THEN n + k ELSE 0 END,
  CASE WHEN f1 >= 4 THEN n + k ELSE 0 END, CASE WHEN f1 >= 4 THEN n + k ELSE 0 END, CASE WHEN f1 >= 4 THEN n + k ELSE 0 END,
  k, d * k, u * k, 0,
  n - (2 + d + u) * k, 0, 0, 0, k, d * k, k, u * k, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0
  FROM (SELECT Level, Class, 5 + (Level - 101) / 5 + Class AS n, (5 + (Level - 101) / 5 + Class) / 4 AS k,
    CASE WHEN Level >= 124 THEN 4 WHEN Level >= 112 THEN 3 ELSE 1 END AS f1,
    CASE WHEN Level >= 106 THEN 1 ELSE 0 END AS d,
    CASE WHEN Level >= 118 THEN 1 ELSE 0 END AS u FROM Lv) AS Lv
  WHERE Level BETWEEN 101 AND 130 AND NOT EXISTS (SELECT 1 FROM MenuSubway m WHERE m.Level = Lv.Level AND m.Class = Lv.Class);
-- Sushi (levels 131-160): coin goals; customers 6 + (Level - 131) / 5 + Class - 1; goal 60% of customers x 4 (tea, the cheapest dish);
-- FoodID1 1 (tuna roll) 131, 2 (+wasabi) 134, 3 (+salmon) 140, 4 (+avocado) 148, 5 (+seaweed) 153; FoodID2 1 (soup) 137, 2 (+onion) 144;
-- the menu's orders share the customers evenly (remainder to the first); each open roll's quota is the day's roll count.
INSERT INTO GamePlaySushi SELECT Level, Class, 1, 0, 0, C, C * 12 / 5, 3, 6, 20 + (Level - 131) / 6 * 2, CASE WHEN F2 = 0 THEN 6 ELSE 12 END, F1, F2, F3, 100
  FROM (SELECT Level, Class, 6 + (Level - 131) / 5 + Class - 1 AS C, CASE WHEN Level < 134 THEN 1 WHEN Level < 140 THEN 2 WHEN Level < 148 THEN 3 WHEN Level < 153 THEN 4 ELSE 5 END AS F1, CASE WHEN Level < 137 THEN 0 WHEN Level < 144 THEN 1 ELSE 2 END AS F2, 0 AS F3 FROM Lv WHERE Level BETWEEN 131 AND 160) Lv
  WHERE NOT EXISTS (SELECT 1 FROM GamePlaySushi g WHERE g.Level = Lv.Level AND g.Class = Lv.Class);
INSERT INTO MenuSushi SELECT Level * 10 + Class, Level, Class,
  S, S, (F1 >= 5) * S, (F1 >= 3) * S, (F1 >= 5) * S, (F1 >= 4) * S, (F1 >= 5) * S, (F1 >= 4) * S, (F1 >= 5) * S, (F1 >= 2) * S, (F1 >= 5) * S, (F1 >= 3) * S, (F1 >= 5) * S, (F1 >= 4) * S, (F1 >= 5) * S, (F1 >= 4) * S, (F1 >= 5) * S, 0, P, (F2 >= 1) * P, (F2 = 2) * P, T,
  o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12
  FROM (SELECT *, o1 + o3 + 2 * o5 + 2 * o6 + o10 + o11 + 2 * o12 AS S, o2 + o3 + 2 * o4 + o6 + o8 + o11 AS T, o7 + o8 + 2 * o9 + o10 + o11 + o12 AS P
  FROM (SELECT Level, Class, F1, F2, F3,
    (substr(pat, 1, 1) = '1') * (C / k + (instr(pat, '1') = 1) * (C % k)) AS o1,
    (substr(pat, 2, 1) = '1') * (C / k + (instr(pat, '1') = 2) * (C % k)) AS o2,
    (substr(pat, 3, 1) = '1') * (C / k + (instr(pat, '1') = 3) * (C % k)) AS o3,
    (substr(pat, 4, 1) = '1') * (C / k + (instr(pat, '1') = 4) * (C % k)) AS o4,
    (substr(pat, 5, 1) = '1') * (C / k + (instr(pat, '1') = 5) * (C % k)) AS o5,
    (substr(pat, 6, 1) = '1') * (C / k + (instr(pat, '1') = 6) * (C % k)) AS o6,
    (substr(pat, 7, 1) = '1') * (C / k + (instr(pat, '1') = 7) * (C % k)) AS o7,
    (substr(pat, 8, 1) = '1') * (C / k + (instr(pat, '1') = 8) * (C % k)) AS o8,
    (substr(pat, 9, 1) = '1') * (C / k + (instr(pat, '1') = 9) * (C % k)) AS o9,
    (substr(pat, 10, 1) = '1') * (C / k + (instr(pat, '1') = 10) * (C % k)) AS o10,
    (substr(pat, 11, 1) = '1') * (C / k + (instr(pat, '1') = 11) * (C % k)) AS o11,
    (substr(pat, 12, 1) = '1') * (C / k + (instr(pat, '1') = 12) * (C % k)) AS o12
    FROM (SELECT *, length(replace(pat, '0', '')) AS k
    FROM (SELECT *, CASE WHEN Level < 134 THEN '111000000000' WHEN Level < 137 THEN '101011000000' WHEN Level < 144 THEN '101010100100' WHEN Level < 153 THEN '101001010110' ELSE '100011001011' END AS pat
    FROM (SELECT Level, Class, 6 + (Level - 131) / 5 + Class - 1 AS C, CASE WHEN Level < 134 THEN 1 WHEN Level < 140 THEN 2 WHEN Level < 148 THEN 3 WHEN Level < 153 THEN 4 ELSE 5 END AS F1, CASE WHEN Level < 137 THEN 0 WHEN Level < 144 THEN 1 ELSE 2 END AS F2, 0 AS F3 FROM Lv WHERE Level BETWEEN 131 AND 160))))) Lv
  WHERE NOT EXISTS (SELECT 1 FROM MenuSushi m WHERE m.Level = Lv.Level AND m.Class = Lv.Class);
-- Pizza (levels 161-190): coin goals; customers 6 + (Level - 161) / 5 + Class - 1; goal 60% of customers x 3 (soda, the cheapest dish);
-- FoodID1 1 (sauce: recipe 1) 161, 2 (+mozzarella: 1-3) 164, 3 (+peppers: 1-5) 172, 4 (+mushrooms: 1-8) 177, 5 (+pepperoni: 1-12) 183;
-- FoodID2 1 (chicken) 168; the menu's orders share the customers evenly (remainder to the first); each open recipe's quota is the day's pizza count.
INSERT INTO GamePlayPizza SELECT Level, Class, 1, 0, 0, C, C * 9 / 5, 3, 6, 20 + (Level - 161) / 6 * 2, CASE WHEN F2 = 0 THEN 5 ELSE 15 END, F1, F2, F3, 100
  FROM (SELECT Level, Class, 6 + (Level - 161) / 5 + Class - 1 AS C, CASE WHEN Level < 164 THEN 1 WHEN Level < 172 THEN 2 WHEN Level < 177 THEN 3 WHEN Level < 183 THEN 4 ELSE 5 END AS F1, CASE WHEN Level < 168 THEN 0 ELSE 1 END AS F2, 0 AS F3 FROM Lv WHERE Level BETWEEN 161 AND 190) Lv
  WHERE NOT EXISTS (SELECT 1 FROM GamePlayPizza g WHERE g.Level = Lv.Level AND g.Class = Lv.Class);
INSERT INTO MenuPizza SELECT Level * 10 + Class, Level, Class,
  Pz, Pz, (F1 >= 2) * Pz, (F1 >= 2) * Pz, (F1 >= 3) * Pz, (F1 >= 3) * Pz, (F1 >= 4) * Pz, (F1 >= 4) * Pz, (F1 >= 4) * Pz, (F1 >= 5) * Pz, (F1 >= 5) * Pz, (F1 >= 5) * Pz, (F1 >= 5) * Pz, Sd, (F2 = 1) * Ck, 0,
  o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13, o14, o15
  FROM (SELECT *, o2 + 2 * o4 + o5 + o6 + 2 * o8 + 2 * o9 + o10 + 3 * o11 + o14 + o15 AS Pz, o1 + o5 + o7 + o8 + o10 + 2 * o12 + 2 * o15 AS Sd, o3 + o6 + o7 + o9 + o10 + 2 * o13 + 2 * o14 AS Ck
  FROM (SELECT Level, Class, F1, F2, F3,
    (substr(pat, 1, 1) = '1') * (C / k + (instr(pat, '1') = 1) * (C % k)) AS o1,
    (substr(pat, 2, 1) = '1') * (C / k + (instr(pat, '1') = 2) * (C % k)) AS o2,
    (substr(pat, 3, 1) = '1') * (C / k + (instr(pat, '1') = 3) * (C % k)) AS o3,
    (substr(pat, 4, 1) = '1') * (C / k + (instr(pat, '1') = 4) * (C % k)) AS o4,
    (substr(pat, 5, 1) = '1') * (C / k + (instr(pat, '1') = 5) * (C % k)) AS o5,
    (substr(pat, 6, 1) = '1') * (C / k + (instr(pat, '1') = 6) * (C % k)) AS o6,
    (substr(pat, 7, 1) = '1') * (C / k + (instr(pat, '1') = 7) * (C % k)) AS o7,
    (substr(pat, 8, 1) = '1') * (C / k + (instr(pat, '1') = 8) * (C % k)) AS o8,
    (substr(pat, 9, 1) = '1') * (C / k + (instr(pat, '1') = 9) * (C % k)) AS o9,
    (substr(pat, 10, 1) = '1') * (C / k + (instr(pat, '1') = 10) * (C % k)) AS o10,
    (substr(pat, 11, 1) = '1') * (C / k + (instr(pat, '1') = 11) * (C % k)) AS o11,
    (substr(pat, 12, 1) = '1') * (C / k + (instr(pat, '1') = 12) * (C % k)) AS o12,
    (substr(pat, 13, 1) = '1') * (C / k + (instr(pat, '1') = 13) * (C % k)) AS o13,
    (substr(pat, 14, 1) = '1') * (C / k + (instr(pat, '1') = 14) * (C % k)) AS o14,
    (substr(pat, 15, 1) = '1') * (C / k + (instr(pat, '1') = 15) * (C % k)) AS o15
    FROM (SELECT *, length(replace(pat, '0', '')) AS k
    FROM (SELECT *, CASE WHEN Level < 164 THEN '110010000000000' WHEN Level < 168 THEN '010110010000000' WHEN Level < 177 THEN '011011100100000' WHEN Level < 183 THEN '010101011100000' ELSE '000101011110010' END AS pat
    FROM (SELECT Level, Class, 6 + (Level - 161) / 5 + Class - 1 AS C, CASE WHEN Level < 164 THEN 1 WHEN Level < 172 THEN 2 WHEN Level < 177 THEN 3 WHEN Level < 183 THEN 4 ELSE 5 END AS F1, CASE WHEN Level < 168 THEN 0 ELSE 1 END AS F2, 0 AS F3 FROM Lv WHERE Level BETWEEN 161 AND 190))))) Lv
  WHERE NOT EXISTS (SELECT 1 FROM MenuPizza m WHERE m.Level = Lv.Level AND m.Class = Lv.Class);
-- Seafood (levels 191-220): coin goals; customers 6 + (Level - 191) / 5 + Class - 1; goal 60% of customers x 3 (coke, the cheapest dish);
-- FoodID1 0 (plain fish) 191, 1 (+fish sauce) 194, 2 (+lemon) 204; FoodID2 1 (lobster) 197, 2 (+lobster sauce) 208, 3 (+lettuce) 212;
-- FoodID3 1 (soup) 201; the menu's orders share the customers evenly (remainder to the first); each open variant's quota is the day's count.
INSERT INTO GamePlaySeafood SELECT Level, Class, 1, 0, 0, C, C * 9 / 5, 3, 6, 20 + (Level - 191) / 6 * 2, CASE WHEN F3 = 1 THEN 10 WHEN F2 >= 1 THEN 6 ELSE 3 END, F1, F2, F3, 100
  FROM (SELECT Level, Class, 6 + (Level - 191) / 5 + Class - 1 AS C, CASE WHEN Level < 194 THEN 0 WHEN Level < 204 THEN 1 ELSE 2 END AS F1, CASE WHEN Level < 197 THEN 0 WHEN Level < 208 THEN 1 WHEN Level < 212 THEN 2 ELSE 3 END AS F2, CASE WHEN Level < 201 THEN 0 ELSE 1 END AS F3 FROM Lv WHERE Level BETWEEN 191 AND 220) Lv
  WHERE NOT EXISTS (SELECT 1 FROM GamePlaySeafood g WHERE g.Level = Lv.Level AND g.Class = Lv.Class);
INSERT INTO MenuSeafood SELECT Level * 10 + Class, Level, Class,
  Fi, Fi, (F1 >= 1) * Fi, (F1 >= 2) * Fi, (F1 >= 2) * Fi, 0, Lo, Lo, (F2 >= 3) * Lo, (F2 >= 2) * Lo, (F2 >= 3) * Lo, Ko, Su, 0,
  o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, 0, 0, 0, 0, 0, 0, 0, 0
  FROM (SELECT *, o1 + o3 + o6 + o8 + o10 AS Fi, o2 + o3 + o5 + o10 AS Ko, o4 + o5 + o6 + o9 + o10 AS Lo, o7 + o8 + o9 AS Su
  FROM (SELECT Level, Class, F1, F2, F3,
    (substr(pat, 1, 1) = '1') * (C / k + (instr(pat, '1') = 1) * (C % k)) AS o1,
    (substr(pat, 2, 1) = '1') * (C / k + (instr(pat, '1') = 2) * (C % k)) AS o2,
    (substr(pat, 3, 1) = '1') * (C / k + (instr(pat, '1') = 3) * (C % k)) AS o3,
    (substr(pat, 4, 1) = '1') * (C / k + (instr(pat, '1') = 4) * (C % k)) AS o4,
    (substr(pat, 5, 1) = '1') * (C / k + (instr(pat, '1') = 5) * (C % k)) AS o5,
    (substr(pat, 6, 1) = '1') * (C / k + (instr(pat, '1') = 6) * (C % k)) AS o6,
    (substr(pat, 7, 1) = '1') * (C / k + (instr(pat, '1') = 7) * (C % k)) AS o7,
    (substr(pat, 8, 1) = '1') * (C / k + (instr(pat, '1') = 8) * (C % k)) AS o8,
    (substr(pat, 9, 1) = '1') * (C / k + (instr(pat, '1') = 9) * (C % k)) AS o9,
    (substr(pat, 10, 1) = '1') * (C / k + (instr(pat, '1') = 10) * (C % k)) AS o10
    FROM (SELECT *, length(replace(pat, '0', '')) AS k
    FROM (SELECT *, CASE WHEN Level < 197 THEN '1110000000' WHEN Level < 201 THEN '1011110000' WHEN Level < 212 THEN '1011011110' ELSE '0010110111' END AS pat
    FROM (SELECT Level, Class, 6 + (Level - 191) / 5 + Class - 1 AS C, CASE WHEN Level < 194 THEN 0 WHEN Level < 204 THEN 1 ELSE 2 END AS F1, CASE WHEN Level < 197 THEN 0 WHEN Level < 208 THEN 1 WHEN Level < 212 THEN 2 ELSE 3 END AS F2, CASE WHEN Level < 201 THEN 0 ELSE 1 END AS F3 FROM Lv WHERE Level BETWEEN 191 AND 220))))) Lv
  WHERE NOT EXISTS (SELECT 1 FROM MenuSeafood m WHERE m.Level = Lv.Level AND m.Class = Lv.Class);
-- Ice cream shop (levels 221-250): coin goals; CUS_NUM = 5 + (Level-221)/3 + Class, STAR1 = CUS_NUM x 7 / 2 (half
-- the cheapest dish, a 7-coin waffle or cookie); FoodID1 = waffle toppings (1 sauce, 2 cherry from 226), FoodID2 =
-- cookie toppings (2 chocolate, 3 sprinkles from 233), FoodID3 unread; each unlocked combination (1 W, 2 K, 6 WD at
-- 222, 8 KD at 224, 5 WK at 226, 4 WW at 229, 7 KK at 232, 14 WKD at 236, 12 WWD at 240, 13 WKK at 244, 11 WWK at
-- 247) gets an even share of CUS_NUM; MaxWaffle0/Cookie0/Beer = what is ordered, each served recipe an even share.
INSERT INTO GamePlayIceCream SELECT Level, Class, 1, 0, 0, (5 + (Level - 221) / 3 + Class), (5 + (Level - 221) / 3 + Class) * 7 / 2,
  3, 6, CASE WHEN Level < 222 THEN 20 WHEN Level < 236 THEN 25 ELSE 30 END, 2, CASE WHEN Level < 226 THEN 1 ELSE 2 END, CASE WHEN Level < 233 THEN 2 ELSE 3 END, 0, 100
  FROM Lv WHERE Level BETWEEN 221 AND 250 AND NOT EXISTS (SELECT 1 FROM GamePlayIceCream g WHERE g.Level = Lv.Level AND g.Class = Lv.Class);
INSERT INTO MenuIceCream SELECT Level * 10 + Class, Level, Class,
  (o1 + o6 + o5 + 2 * o4 + o14 + 2 * o12 + o13 + 2 * o11),
  CASE WHEN f1 + 1 >= 1 THEN ((o1 + o6 + o5 + 2 * o4 + o14 + 2 * o12 + o13 + 2 * o11) + f1) / (f1 + 1) ELSE 0 END,
  CASE WHEN f1 + 1 >= 2 THEN ((o1 + o6 + o5 + 2 * o4 + o14 + 2 * o12 + o13 + 2 * o11) + f1) / (f1 + 1) ELSE 0 END,
  CASE WHEN f1 + 1 >= 3 THEN ((o1 + o6 + o5 + 2 * o4 + o14 + 2 * o12 + o13 + 2 * o11) + f1) / (f1 + 1) ELSE 0 END,
  0,
  (o2 + o8 + o5 + 2 * o7 + o14 + 2 * o13 + o11),
  CASE WHEN f2 >= 1 THEN ((o2 + o8 + o5 + 2 * o7 + o14 + 2 * o13 + o11) + f2 - 1) / f2 ELSE 0 END,
  CASE WHEN f2 >= 2 THEN ((o2 + o8 + o5 + 2 * o7 + o14 + 2 * o13 + o11) + f2 - 1) / f2 ELSE 0 END,
  CASE WHEN f2 >= 3 THEN ((o2 + o8 + o5 + 2 * o7 + o14 + 2 * o13 + o11) + f2 - 1) / f2 ELSE 0 END,
  (o6 + o8 + o14 + o12),
  0,
  o1, o2, o3, o4, o5, o6, o7, o8, o9, o10, o11, o12, o13, o14, o15, o16
  FROM (SELECT Level, Class, f1, f2,
    CASE WHEN n > 0 THEN (C + n - 1) / n ELSE 0 END AS o1,
    CASE WHEN n > 1 THEN (C + n - 2) / n ELSE 0 END AS o2,
    0 AS o3,
    CASE WHEN n > 5 THEN (C + n - 6) / n ELSE 0 END AS o4,
    CASE WHEN n > 4 THEN (C + n - 5) / n ELSE 0 END AS o5,
    CASE WHEN n > 2 THEN (C + n - 3) / n ELSE 0 END AS o6,
    CASE WHEN n > 6 THEN (C + n - 7) / n ELSE 0 END AS o7,
    CASE WHEN n > 3 THEN (C + n - 4) / n ELSE 0 END AS o8,
    0 AS o9,
    0 AS o10,
    CASE WHEN n > 10 THEN (C + n - 11) / n ELSE 0 END AS o11,
    CASE WHEN n > 8 THEN (C + n - 9) / n ELSE 0 END AS o12,
    CASE WHEN n > 9 THEN (C + n - 10) / n ELSE 0 END AS o13,
    CASE WHEN n > 7 THEN (C + n - 8) / n ELSE 0 END AS o14,
    0 AS o15,
    0 AS o16
  FROM (SELECT Level, Class, (5 + (Level - 221) / 3 + Class) AS C, CASE WHEN Level < 222 THEN 2 WHEN Level < 224 THEN 3 WHEN Level < 226 THEN 4 WHEN Level < 229 THEN 5 WHEN Level < 232 THEN 6 WHEN Level < 236 THEN 7 WHEN Level < 240 THEN 8 WHEN Level < 244 THEN 9 WHEN Level < 247 THEN 10 ELSE 11 END AS n, CASE WHEN Level < 226 THEN 1 ELSE 2 END AS f1, CASE WHEN Level < 233 THEN 2 ELSE 3 END AS f2 FROM Lv WHERE Level BETWEEN 221 AND 250 AND NOT EXISTS (SELECT 1 FROM MenuIceCream g WHERE g.Level = Lv.Level AND g.Class = Lv.Class)));

-- The kitchen upgrades, one table a restaurant (UpgradeBurger is the one the generic tiles of the burger
-- screen name): IdProduct, Rank (the level), the level's value (a cook time, a count, a price), the player
-- level that unlocks the rank, the name, its coin and gem price, and the recommend index (1 shows the badge).
CREATE TABLE UpgradeBurger (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeBurger VALUES
  (1, 0, 3, 1, 'Pan', 0, 0, 0), (1, 1, 3, 1, 'Pan', 0, 0, 0), (1, 2, 2, 4, 'Pan', 600, 0, 0), (1, 3, 2, 9, 'Pan', 1200, 0, 0),
  (2, 1, 1, 1, 'Dish', 0, 0, 0), (2, 2, 2, 5, 'Dish', 500, 0, 0), (2, 3, 3, 10, 'Dish', 1200, 0, 0),
  (3, 1, 4, 1, 'Bun', 0, 0, 0), (3, 2, 5, 4, 'Bun', 300, 0, 5), (3, 3, 6, 8, 'Bun', 700, 0, 0),
  (4, 1, 5, 1, 'Meat', 0, 0, 0), (4, 2, 7, 3, 'Meat', 400, 0, 1), (4, 3, 9, 6, 'Meat', 900, 0, 2),
  (5, 1, 3, 6, 'Bacon', 0, 0, 0), (5, 2, 4, 8, 'Bacon', 450, 0, 0), (5, 3, 5, 11, 'Bacon', 1000, 0, 0),
  (6, 1, 6, 1, 'Soda', 0, 0, 0), (6, 2, 8, 5, 'Soda', 350, 0, 2), (6, 3, 10, 9, 'Soda', 800, 0, 0),
  (7, 1, 2, 1, 'Cheese', 0, 0, 0), (7, 2, 3, 4, 'Cheese', 300, 0, 3), (7, 3, 4, 7, 'Cheese', 700, 0, 0),
  (8, 1, 2, 4, 'Lettuce', 0, 0, 0), (8, 2, 3, 6, 'Lettuce', 350, 0, 0), (8, 3, 4, 10, 'Lettuce', 800, 0, 0),
  (9, 1, 2, 1, 'Soda', 0, 0, 0), (9, 2, 2, 5, 'Soda', 600, 0, 0), (9, 3, 1, 10, 'Soda', 1400, 0, 0),
  (10, 1, 2, 9, 'Tomato', 0, 0, 0), (10, 2, 3, 11, 'Tomato', 450, 0, 0), (10, 3, 4, 13, 'Tomato', 1000, 0, 0);
CREATE TABLE UpgradeCakeShop (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeCakeShop VALUES
  (1, 1, 5, 16, 'Vanilla', 0, 0, 0), (1, 2, 7, 17, 'Vanilla', 400, 0, 1), (1, 3, 9, 24, 'Vanilla', 900, 0, 0),
  (2, 1, 1, 16, 'Cake dish', 0, 0, 0), (2, 2, 2, 18, 'Cake dish', 600, 0, 0), (2, 3, 3, 27, 'Cake dish', 1400, 2, 0),
  (3, 1, 7, 16, 'Cake pan', 0, 0, 0), (3, 2, 6, 20, 'Cake pan', 700, 0, 0), (3, 3, 5, 30, 'Cake pan', 1500, 3, 0),
  (4, 1, 3, 16, 'Cream', 0, 0, 0), (4, 2, 4, 19, 'Cream', 350, 0, 3), (4, 3, 5, 26, 'Cream', 800, 0, 0),
  (5, 1, 8, 16, 'Cream machine', 0, 0, 0), (5, 2, 6, 18, 'Cream machine', 700, 0, 0), (5, 3, 4, 22, 'Cream machine', 1500, 3, 0),
  (6, 1, 10, 16, 'Strawberry', 0, 0, 0), (6, 2, 12, 38, 'Strawberry', 600, 0, 0), (6, 3, 14, 40, 'Strawberry', 1200, 0, 0),
  (7, 1, 2, 23, 'Chocolate flake', 0, 0, 0), (7, 2, 3, 25, 'Chocolate flake', 450, 0, 0), (7, 3, 4, 31, 'Chocolate flake', 950, 0, 0),
  (8, 1, 2, 34, 'Blueberry', 0, 0, 0), (8, 2, 3, 36, 'Blueberry', 550, 0, 0), (8, 3, 4, 39, 'Blueberry', 1100, 0, 0),
  (9, 1, 2, 19, 'Pink icing', 0, 0, 0), (9, 2, 3, 21, 'Pink icing', 400, 0, 0), (9, 3, 4, 28, 'Pink icing', 900, 0, 0),
  (10, 1, 2, 16, 'Chocolate icing', 0, 0, 0), (10, 2, 3, 17, 'Chocolate icing', 300, 0, 2), (10, 3, 4, 22, 'Chocolate icing', 800, 0, 0),
  (11, 1, 2, 28, 'White icing', 0, 0, 0), (11, 2, 3, 30, 'White icing', 500, 0, 0), (11, 3, 4, 35, 'White icing', 1000, 0, 0),
  (12, 1, 5, 16, 'Canolli', 0, 0, 0), (12, 2, 7, 18, 'Canolli', 450, 0, 0), (12, 3, 9, 25, 'Canolli', 1000, 0, 0),
  (13, 1, 7, 16, 'Canolli pan', 0, 0, 0), (13, 2, 6, 21, 'Canolli pan', 800, 0, 0), (13, 3, 5, 32, 'Canolli pan', 1600, 3, 0),
  (14, 1, 1, 16, 'Canolli dish', 0, 0, 0), (14, 2, 2, 20, 'Canolli dish', 600, 0, 0), (14, 3, 3, 29, 'Canolli dish', 1400, 2, 0);
CREATE TABLE UpgradeMexican (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeMexican VALUES
  (1, 1, 7, 41, 'Burrito pan', 0, 0, 0), (1, 2, 6, 42, 'Burrito pan', 900, 0, 0), (1, 3, 5, 47, 'Burrito pan', 1800, 2, 0),
  (2, 1, 7, 41, 'Taco pan', 0, 0, 0), (2, 2, 6, 42, 'Taco pan', 900, 0, 0), (2, 3, 5, 47, 'Taco pan', 1800, 2, 0),
  (3, 1, 1, 41, 'Burrito plate', 0, 0, 0), (3, 2, 2, 42, 'Burrito plate', 600, 0, 0), (3, 3, 3, 47, 'Burrito plate', 1200, 2, 0),
  (4, 1, 1, 41, 'Taco plate', 0, 0, 0), (4, 2, 2, 42, 'Taco plate', 600, 0, 0), (4, 3, 3, 47, 'Taco plate', 1200, 2, 0),
  (5, 1, 2, 41, 'Rice', 0, 0, 0), (5, 2, 3, 45, 'Rice', 300, 0, 0), (5, 3, 4, 50, 'Rice', 600, 0, 0),
  (6, 1, 5, 41, 'Taco shell', 0, 0, 0), (6, 2, 7, 42, 'Taco shell', 400, 0, 3), (6, 3, 9, 47, 'Taco shell', 800, 0, 3),
  (7, 1, 2, 41, 'Cheese', 0, 0, 0), (7, 2, 3, 64, 'Cheese', 300, 0, 0), (7, 3, 4, 69, 'Cheese', 600, 0, 0),
  (8, 1, 5, 41, 'Burrito meat', 0, 0, 0), (8, 2, 7, 42, 'Burrito meat', 500, 0, 2), (8, 3, 9, 47, 'Burrito meat', 1000, 0, 2),
  (9, 1, 2, 41, 'Lettuce', 0, 0, 0), (9, 2, 3, 49, 'Lettuce', 300, 0, 0), (9, 3, 4, 54, 'Lettuce', 600, 0, 0),
  (10, 1, 3, 41, 'Guacamole', 0, 0, 0), (10, 2, 4, 59, 'Guacamole', 400, 0, 0), (10, 3, 5, 64, 'Guacamole', 800, 0, 0),
  (11, 1, 5, 41, 'Taco meat', 0, 0, 0), (11, 2, 7, 42, 'Taco meat', 500, 0, 4), (11, 3, 9, 47, 'Taco meat', 1000, 0, 4),
  (13, 1, 3, 41, 'Soda', 0, 0, 0), (13, 2, 4, 42, 'Soda', 300, 0, 0), (13, 3, 5, 47, 'Soda', 600, 0, 0),
  (14, 1, 6, 41, 'Soda machine', 0, 0, 0), (14, 2, 5, 45, 'Soda machine', 800, 1, 0), (14, 3, 4, 50, 'Soda machine', 1600, 2, 0),
  (15, 1, 10, 41, 'Guacamole machine', 0, 0, 0), (15, 2, 8, 59, 'Guacamole machine', 800, 1, 0), (15, 3, 6, 64, 'Guacamole machine', 1600, 2, 0),
  (16, 1, 2, 41, 'Tomato', 0, 0, 0), (16, 2, 3, 54, 'Tomato', 300, 0, 0), (16, 3, 4, 59, 'Tomato', 600, 0, 0),
  (17, 1, 5, 41, 'Tortilla', 0, 0, 0), (17, 2, 7, 42, 'Tortilla', 400, 0, 1), (17, 3, 9, 47, 'Tortilla', 800, 0, 1);
CREATE TABLE UpgradeDonut (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeDonut VALUES
  (1, 1, 7, 71, 'Donut pan', 0, 0, 0), (1, 2, 6, 72, 'Donut pan', 600, 0, 0), (1, 3, 5, 75, 'Donut pan', 1200, 2, 0),
  (2, 2, 2, 72, 'Donut tray', 700, 0, 0), (2, 3, 3, 78, 'Donut tray', 1400, 2, 0), (2, 4, 4, 78, 'Donut tray', 0, 0, 0),
  (3, 1, 10, 71, 'Vanilla', 0, 0, 0), (3, 2, 12, 71, 'Vanilla', 500, 0, 3), (3, 3, 14, 74, 'Vanilla', 1000, 0, 0),
  (4, 1, 10, 71, 'Chocolate', 0, 0, 0), (4, 2, 12, 90, 'Chocolate', 800, 0, 0), (4, 3, 14, 95, 'Chocolate', 1400, 0, 0),
  (5, 1, 8, 71, 'Sugar', 0, 0, 0), (5, 2, 9, 71, 'Sugar', 5000, 0, 0), (5, 3, 10, 76, 'Sugar', 8000, 0, 0),
  (6, 1, 2, 71, 'Chocolate icing', 0, 0, 0), (6, 2, 3, 72, 'Chocolate icing', 300, 0, 0), (6, 3, 4, 77, 'Chocolate icing', 600, 0, 0),
  (7, 1, 10, 71, 'Donut hole machine', 0, 0, 0), (7, 2, 8, 86, 'Donut hole machine', 900, 1, 0), (7, 3, 6, 91, 'Donut hole machine', 1800, 2, 0),
  (8, 1, 3, 71, 'Donut holes', 0, 0, 0), (8, 2, 4, 86, 'Donut holes', 400, 0, 0), (8, 3, 5, 91, 'Donut holes', 800, 0, 0),
  (9, 1, 2, 71, 'Swirl', 0, 0, 0), (9, 2, 3, 92, 'Swirl', 400, 0, 0), (9, 3, 4, 97, 'Swirl', 800, 0, 0),
  (10, 1, 12, 71, 'Jelly', 0, 0, 0), (10, 2, 14, 71, 'Jelly', 300, 0, 2), (10, 3, 16, 78, 'Jelly', 900, 0, 0),
  (11, 1, 10, 71, 'Coffee machine', 0, 0, 0), (11, 2, 8, 72, 'Coffee machine', 800, 1, 0), (11, 3, 6, 77, 'Coffee machine', 1600, 2, 0),
  (12, 1, 3, 71, 'Coffee', 0, 0, 0), (12, 2, 4, 72, 'Coffee', 300, 0, 4), (12, 3, 5, 77, 'Coffee', 600, 0, 4);
CREATE TABLE UpgradeSubway (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeSubway VALUES
  (1, 1, 10, 101, 'Oven', 0, 0, 0), (1, 2, 8, 102, 'Oven', 1200, 0, 0), (1, 3, 6, 110, 'Oven', 2400, 4, 0),
  (2, 1, 7, 101, 'Donut pan', 0, 0, 0), (2, 2, 6, 107, 'Donut pan', 900, 0, 0), (2, 3, 5, 112, 'Donut pan', 1800, 2, 0),
  (3, 1, 2, 101, 'Sandwich tray', 0, 0, 0), (3, 2, 3, 102, 'Sandwich tray', 700, 0, 0), (3, 3, 4, 107, 'Sandwich tray', 1400, 2, 0),
  (4, 1, 1, 101, 'Donut plate', 0, 0, 0), (4, 2, 2, 107, 'Donut plate', 600, 0, 0), (4, 3, 3, 112, 'Donut plate', 1200, 2, 0),
  (5, 1, 5, 101, 'Bread', 0, 0, 0), (5, 2, 7, 102, 'Bread', 400, 0, 1), (5, 3, 9, 107, 'Bread', 800, 0, 1),
  (6, 1, 5, 101, 'Donut', 0, 0, 0), (6, 2, 7, 107, 'Donut', 400, 0, 0), (6, 3, 9, 112, 'Donut', 800, 0, 0),
  (7, 1, 5, 101, 'Meat', 0, 0, 0), (7, 2, 7, 102, 'Meat', 500, 0, 2), (7, 3, 9, 107, 'Meat', 1000, 0, 2),
  (8, 1, 3, 101, 'Soda', 0, 0, 0), (8, 2, 4, 102, 'Soda', 300, 0, 0), (8, 3, 5, 107, 'Soda', 600, 0, 0),
  (9, 1, 10, 101, 'Soda machine', 0, 0, 0), (9, 2, 8, 102, 'Soda machine', 800, 1, 0), (9, 3, 6, 107, 'Soda machine', 1600, 2, 0),
  (10, 1, 10, 101, 'Soup machine', 0, 0, 0), (10, 2, 8, 119, 'Soup machine', 900, 1, 0), (10, 3, 6, 124, 'Soup machine', 1800, 2, 0),
  (11, 1, 2, 101, 'Lettuce', 0, 0, 0), (11, 2, 3, 102, 'Lettuce', 300, 0, 3), (11, 3, 4, 107, 'Lettuce', 600, 0, 3),
  (12, 1, 2, 101, 'Cheese', 0, 0, 0), (12, 2, 3, 113, 'Cheese', 300, 0, 0), (12, 3, 4, 118, 'Cheese', 600, 0, 0),
  (13, 1, 2, 101, 'Tomato', 0, 0, 0), (13, 2, 3, 125, 'Tomato', 300, 0, 0), (13, 3, 4, 130, 'Tomato', 600, 0, 0),
  (14, 1, 3, 101, 'Soup', 0, 0, 0), (14, 2, 4, 119, 'Soup', 400, 0, 0), (14, 3, 5, 124, 'Soup', 800, 0, 0);
CREATE TABLE UpgradeSushi (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeSushi VALUES
  (1, 1, 3, 131, 'Rice pan', 0, 0, 0), (1, 2, 2, 133, 'Rice pan', 1200, 0, 3), (1, 3, 1, 140, 'Rice pan', 2400, 3, 0),
  (2, 1, 1, 131, 'Sushi plate', 0, 0, 0), (2, 2, 2, 134, 'Sushi plate', 1500, 0, 0), (2, 3, 3, 145, 'Sushi plate', 3000, 4, 0),
  (3, 1, 5, 131, 'Rice', 0, 0, 0), (3, 2, 7, 132, 'Rice', 500, 0, 1), (3, 3, 9, 138, 'Rice', 1000, 0, 0),
  (4, 1, 2, 131, 'Seaweed', 0, 0, 0), (4, 2, 3, 153, 'Seaweed', 700, 0, 0), (4, 3, 4, 157, 'Seaweed', 1400, 0, 0),
  (5, 1, 4, 131, 'Tuna', 0, 0, 0), (5, 2, 6, 132, 'Tuna', 600, 0, 2), (5, 3, 8, 139, 'Tuna', 1200, 0, 0),
  (6, 1, 6, 131, 'Salmon', 0, 0, 0), (6, 2, 8, 141, 'Salmon', 800, 0, 0), (6, 3, 10, 147, 'Salmon', 1600, 0, 0),
  (7, 1, 3, 131, 'Avocado', 0, 0, 0), (7, 2, 4, 149, 'Avocado', 800, 0, 0), (7, 3, 5, 154, 'Avocado', 1600, 0, 0),
  (8, 1, 1, 131, 'Wasabi', 0, 0, 0), (8, 2, 2, 135, 'Wasabi', 500, 0, 0), (8, 3, 3, 142, 'Wasabi', 1000, 0, 0),
  (9, 1, 2, 131, 'Ginger', 0, 0, 0), (9, 2, 3, 150, 'Ginger', 600, 0, 0), (9, 3, 4, 156, 'Ginger', 1200, 0, 0),
  (10, 1, 4, 131, 'Soup', 0, 0, 0), (10, 2, 3, 138, 'Soup', 900, 0, 0), (10, 3, 2, 146, 'Soup', 1800, 2, 0),
  (11, 1, 7, 131, 'Soup pan', 0, 0, 0), (11, 2, 9, 139, 'Soup pan', 1000, 0, 0), (11, 3, 11, 148, 'Soup pan', 2000, 3, 0),
  (12, 1, 3, 131, 'Onion', 0, 0, 0), (12, 2, 4, 145, 'Onion', 600, 0, 0), (12, 3, 5, 151, 'Onion', 1200, 0, 0),
  (13, 1, 8, 131, 'Tea machine', 0, 0, 0), (13, 2, 6, 133, 'Tea machine', 1000, 2, 0), (13, 3, 5, 140, 'Tea machine', 2000, 4, 0),
  (14, 1, 4, 131, 'Tea', 0, 0, 0), (14, 2, 5, 133, 'Tea', 500, 0, 0), (14, 3, 6, 141, 'Tea', 1000, 0, 0);
CREATE TABLE UpgradePizza (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradePizza VALUES
  (1, 1, 7, 161, 'Oven', 0, 0, 3), (1, 2, 6, 165, 'Oven', 1500, 0, 0), (1, 3, 5, 175, 'Oven', 3000, 4, 0),
  (2, 1, 5, 161, 'Pizza dough', 0, 0, 2), (2, 2, 7, 163, 'Pizza dough', 600, 0, 0), (2, 3, 9, 170, 'Pizza dough', 1200, 0, 0),
  (3, 1, 1, 161, 'Pizza dish', 0, 0, 0), (3, 2, 2, 166, 'Pizza dish', 1200, 0, 0), (3, 3, 3, 178, 'Pizza dish', 2400, 3, 0),
  (4, 1, 2, 177, 'Mushrooms', 0, 0, 0), (4, 2, 3, 179, 'Mushrooms', 800, 0, 0), (4, 3, 4, 185, 'Mushrooms', 1600, 0, 0),
  (5, 1, 2, 172, 'Peppers', 0, 0, 0), (5, 2, 3, 174, 'Peppers', 700, 0, 2), (5, 3, 4, 181, 'Peppers', 1400, 0, 0),
  (6, 1, 2, 164, 'Mozzarella', 0, 0, 0), (6, 2, 3, 166, 'Mozzarella', 600, 0, 4), (6, 3, 4, 173, 'Mozzarella', 1200, 0, 0),
  (7, 1, 2, 161, 'Sauce', 0, 0, 1), (7, 2, 3, 162, 'Sauce', 500, 0, 0), (7, 3, 4, 169, 'Sauce', 1000, 0, 0),
  (8, 1, 3, 161, 'Soda', 0, 0, 0), (8, 2, 4, 164, 'Soda', 500, 0, 3), (8, 3, 5, 171, 'Soda', 1000, 0, 0),
  (9, 1, 10, 161, 'Soda machine', 0, 0, 0), (9, 2, 8, 167, 'Soda machine', 1000, 0, 0), (9, 3, 6, 176, 'Soda machine', 2000, 2, 0),
  (10, 1, 10, 168, 'Chicken fryer', 0, 0, 0), (10, 2, 8, 171, 'Chicken fryer', 1200, 0, 0), (10, 3, 6, 180, 'Chicken fryer', 2400, 3, 0),
  (11, 1, 5, 168, 'Chicken', 0, 0, 0), (11, 2, 7, 170, 'Chicken', 700, 0, 0), (11, 3, 9, 178, 'Chicken', 1400, 0, 0),
  (12, 1, 2, 183, 'Pepperoni', 0, 0, 0), (12, 2, 3, 185, 'Pepperoni', 900, 0, 0), (12, 3, 4, 188, 'Pepperoni', 1800, 0, 0);
CREATE TABLE UpgradeSeafood (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeSeafood VALUES
  (1, 1, 3, 191, 'Fish pan', 0, 0, 0), (1, 2, 2, 193, 'Fish pan', 1200, 0, 2), (1, 3, 2, 200, 'Fish pan', 2400, 3, 0),
  (2, 1, 4, 191, 'Lobster pan', 0, 0, 0), (2, 2, 3, 199, 'Lobster pan', 1400, 0, 0), (2, 3, 2, 206, 'Lobster pan', 2800, 3, 0),
  (3, 1, 1, 191, 'Fish plate', 0, 0, 0), (3, 2, 2, 195, 'Fish plate', 1000, 0, 0), (3, 3, 3, 203, 'Fish plate', 2000, 2, 0),
  (4, 1, 1, 197, 'Lobster plate', 0, 0, 0), (4, 2, 2, 201, 'Lobster plate', 1200, 0, 0), (4, 3, 3, 209, 'Lobster plate', 2400, 2, 0),
  (5, 1, 6, 191, 'Fish', 0, 0, 0), (5, 2, 8, 192, 'Fish', 600, 0, 1), (5, 3, 10, 198, 'Fish', 1200, 0, 0),
  (6, 1, 9, 191, 'Lobster', 0, 0, 0), (6, 2, 12, 198, 'Lobster', 900, 0, 2), (6, 3, 15, 205, 'Lobster', 1800, 0, 0),
  (7, 1, 2, 191, 'Fish sauce', 0, 0, 0), (7, 2, 3, 195, 'Fish sauce', 500, 0, 4), (7, 3, 4, 202, 'Fish sauce', 1000, 0, 0),
  (8, 1, 3, 191, 'Coke', 0, 0, 0), (8, 2, 4, 193, 'Coke', 500, 0, 3), (8, 3, 5, 199, 'Coke', 1000, 0, 0),
  (9, 1, 2, 191, 'Coke machine', 0, 0, 0), (9, 2, 2, 194, 'Coke machine', 1000, 0, 0), (9, 3, 1, 204, 'Coke machine', 2000, 2, 0),
  (10, 1, 4, 191, 'Soup machine', 0, 0, 0), (10, 2, 3, 202, 'Soup machine', 1100, 0, 0), (10, 3, 2, 210, 'Soup machine', 2200, 3, 0),
  (11, 1, 2, 191, 'Lobster sauce', 0, 0, 0), (11, 2, 3, 209, 'Lobster sauce', 700, 0, 0), (11, 3, 4, 214, 'Lobster sauce', 1400, 0, 0),
  (12, 1, 1, 191, 'Lemon', 0, 0, 0), (12, 2, 2, 205, 'Lemon', 600, 0, 0), (12, 3, 3, 211, 'Lemon', 1200, 0, 0),
  (13, 1, 1, 191, 'Lettuce', 0, 0, 0), (13, 2, 2, 213, 'Lettuce', 700, 0, 0), (13, 3, 3, 217, 'Lettuce', 1400, 0, 0),
  (14, 1, 5, 191, 'Soup', 0, 0, 0), (14, 2, 7, 202, 'Soup', 900, 0, 0), (14, 3, 9, 208, 'Soup', 1800, 0, 0);
CREATE TABLE UpgradeIceCream (IdProduct INTEGER, Rank INTEGER, Value INTEGER, Level INTEGER, Name TEXT, PriceCoin INTEGER, PriceGem INTEGER, Recommend INTEGER);
INSERT INTO UpgradeIceCream VALUES
  (1, 1, 7, 221, 'Waffle pan', 0, 0, 0), (1, 2, 6, 224, 'Waffle pan', 900, 0, 0), (1, 3, 5, 234, 'Waffle pan', 1800, 0, 0),
  (2, 1, 5, 221, 'Waffle', 0, 0, 0), (2, 2, 7, 222, 'Waffle', 500, 0, 1), (2, 3, 9, 229, 'Waffle', 1100, 0, 0),
  (3, 1, 2, 221, 'Sauce', 0, 0, 0), (3, 2, 3, 223, 'Sauce', 450, 0, 0), (3, 3, 4, 231, 'Sauce', 950, 0, 0),
  (4, 1, 2, 226, 'Cherry', 0, 0, 0), (4, 2, 3, 228, 'Cherry', 500, 0, 0), (4, 3, 4, 236, 'Cherry', 1000, 0, 0),
  (5, 1, 2, 221, 'Cream', 0, 0, 0), (5, 2, 3, 222, 'Cream', 400, 0, 2), (5, 3, 4, 230, 'Cream', 900, 0, 0),
  (6, 1, 1, 221, 'Waffle dish', 0, 0, 0), (6, 2, 2, 223, 'Waffle dish', 800, 0, 0), (6, 3, 3, 235, 'Waffle dish', 1600, 0, 0),
  (7, 1, 7, 221, 'Cookie pan', 0, 0, 0), (7, 2, 6, 225, 'Cookie pan', 900, 0, 0), (7, 3, 5, 238, 'Cookie pan', 1800, 0, 0),
  (8, 1, 1, 221, 'Cookie dish', 0, 0, 0), (8, 2, 2, 225, 'Cookie dish', 800, 0, 0), (8, 3, 3, 239, 'Cookie dish', 1600, 0, 0),
  (9, 1, 5, 221, 'Cookie', 0, 0, 0), (9, 2, 7, 223, 'Cookie', 500, 0, 3), (9, 3, 9, 232, 'Cookie', 1100, 0, 0),
  (10, 1, 2, 221, 'Cookie cream', 0, 0, 0), (10, 2, 3, 224, 'Cookie cream', 400, 0, 0), (10, 3, 4, 233, 'Cookie cream', 900, 0, 0),
  (11, 1, 2, 221, 'Chocolate', 0, 0, 0), (11, 2, 3, 225, 'Chocolate', 450, 0, 0), (11, 3, 4, 237, 'Chocolate', 950, 0, 0),
  (12, 1, 2, 233, 'Sprinkles', 0, 0, 0), (12, 2, 3, 236, 'Sprinkles', 550, 0, 0), (12, 3, 4, 242, 'Sprinkles', 1100, 0, 0),
  (13, 1, 9, 221, 'Beer machine', 0, 0, 0), (13, 2, 7, 222, 'Beer machine', 900, 0, 0), (13, 3, 5, 230, 'Beer machine', 1800, 0, 0),
  (14, 1, 3, 221, 'Beer', 0, 0, 0), (14, 2, 4, 223, 'Beer', 350, 0, 0), (14, 3, 5, 230, 'Beer', 800, 0, 0);

-- The wheel's slices; PriceGem of the nth row is also the gem price of the day's nth paid spin (LoadData.OnGetPriceSpin).
CREATE TABLE SpinWheel (Item TEXT, Probability INTEGER, Reward INTEGER, PriceGem INTEGER, Percent INTEGER);
INSERT INTO SpinWheel VALUES ('Coins', 30, 200, 5, 30), ('Gems', 10, 5, 5, 10), ('TryAgain', 20, 0, 5, 20), ('Teflon', 10, 1, 5, 10),
  ('EcoBooster', 10, 1, 5, 10), ('InstantCook', 10, 1, 5, 10), ('Heart', 5, 1, 5, 5), ('FreeSpin', 3, 1, 5, 3), ('Get1Gem', 2, 1, 10, 2);

CREATE TABLE SingleParams (Id INTEGER, Level INTEGER, TimeCombo REAL, Param3 INTEGER, TimeDelayWatchAds INTEGER, NumberWatchAds INTEGER, RewardCombo3 INTEGER, RewardCombo4 INTEGER, RewardCombo5 INTEGER);
INSERT INTO SingleParams VALUES (1, 1, 2.5, 0, 30, 5, 10, 20, 30), (2, 2, 0, 0, 0, 3, 0, 0, 0);

CREATE TABLE CoinsGems (Pack TEXT, Price_Coin INTEGER, Price_Gem INTEGER);
INSERT INTO CoinsGems VALUES ('Pack1', 1000, 10);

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
