namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Holds the purchase id returned after a purchase.
    /// </summary>
    public class PurchaseData
    {
        /// <summary>
        /// Gets or sets the purchase identifier.
        /// </summary>
        /// <value>
        /// The purchase identifier.
        /// </value>
        public string purchase_id { get; set; }
    }

    /// <summary>
    /// Response envelope for PurchaseProduct.
    /// </summary>
    public class PurchaseDataResult
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public PurchaseData data { get; set; }
    }
}
