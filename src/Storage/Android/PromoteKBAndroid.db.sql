-- The promo database that the storage server serves as Android/PromoteKBAndroid.db: rewards granted to a device.
CREATE TABLE AddGemsAndCoins (deviceId TEXT, Coin INTEGER, Whisk INTEGER, UniqueId TEXT, BoostIce INTEGER, BoostCake INTEGER, BoostServe INTEGER, BoostPan INTEGER, BoostX2 INTEGER, BoostTime INTEGER, InfiniteHeart INTEGER, Tickets INTEGER);
INSERT INTO AddGemsAndCoins VALUES ('promo-device', 500, 20, 'PROMO1', 0, 0, 0, 3, 0, 0, 0, 2);
