// Stand-in for Unity IAP's receipt validation (UnityEngine.Purchasing.Security) and the game's generated store
// secrets: no receipt is ever valid, so Validate always throws IAPSecurityException.
using System;

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message) { }
    }

    public static class GooglePlayTangle { public static byte[] Data() => Array.Empty<byte>(); }
    public static class AppleTangle { public static byte[] Data() => Array.Empty<byte>(); }

    public interface IPurchaseReceipt
    {
        string productID { get; }
        DateTime purchaseDate { get; }
        string transactionID { get; }
    }
    /// <summary>
    /// No receipt class here can be filled: each has only get-only properties and no constructor
    /// that sets them, so every property keeps its default value.
    /// </summary>
    public class GooglePlayReceipt : IPurchaseReceipt
    {
        public string productID { get; } public DateTime purchaseDate { get; } public string transactionID { get; }
        public int purchaseState { get; }
    }
    public class UnityChannelReceipt : IPurchaseReceipt
    {
        public string productID { get; } public DateTime purchaseDate { get; } public string transactionID { get; }
    }
    public class AppleInAppPurchaseReceipt : IPurchaseReceipt
    {
        public string productID { get; } public DateTime purchaseDate { get; } public string transactionID { get; }
        public string originalTransactionIdentifier { get; }
        public DateTime subscriptionExpirationDate { get; }
        public DateTime cancellationDate { get; }
        public int quantity { get; }
    }
    public class AppleReceipt { public AppleInAppPurchaseReceipt[] inAppPurchaseReceipts { get; } = Array.Empty<AppleInAppPurchaseReceipt>(); }

    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }
        public IPurchaseReceipt[] Validate(string unityIAPReceipt) => throw new IAPSecurityException("No receipt is valid in the stand-in store.");
    }
    public class AppleValidator
    {
        public AppleValidator(byte[] appleRootCertificate) { }
        public AppleReceipt Validate(byte[] receiptData) => throw new IAPSecurityException("No receipt is valid in the stand-in store.");
    }
}
