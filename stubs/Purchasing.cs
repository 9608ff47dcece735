// Stands in for Unity IAP (UnityEngine.Purchasing), the in-app purchase package. The scripts only
// name its namespace in a using line and buy nothing, so it holds one empty type.
namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing { }
}
