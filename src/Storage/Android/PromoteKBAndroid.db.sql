-- The promo database that the storage server serves as Android/PromoteKBAndroid.db: rewards granted to a device.
CREATE TABLE AddGemsAndCoins (deviceId TEXT, Coin INTEGER, Whisk INTEGER, UniqueId TEXT, BoostIce INTEGER, BoostCake INTEGER, BoostServe INTEGER, BoostPan INTEGER, BoostX2 INTEGER, BoostTime INTEGER, InfiniteHeart INTEGER, Tickets INTEGER);
