namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A menu to specify the position of an adview.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>Position an adview at the top of the screen</summary>
        Top = 0,

        /// <summary>Position an adview at the bottom of the screen</summary>
        Bottom = 1,

        /// <summary>Position an adview at the upper left corner of the screen</summary>
        TopLeft = 2,

        /// <summary>Position an adview at the upper right corner of the screen</summary>
        TopRight = 3,

        /// <summary>Position an adview at the lower left corner of the screen</summary>
        BottomLeft = 4,

        /// <summary>Position an adview at the lower right corner of the screen</summary>
        BottomRight = 5,

        /// <summary>Position an adview at the center of the screen</summary>
        Center = 6,
    }

    /// <summary>Gender constants for specifying publisher provided information about users.</summary>
    public enum Gender
    {
        /// <summary>Gender information is missing</summary>
        Unknown = 0,

        /// <summary>The user is male</summary>
        Male = 1,

        /// <summary>The user is female</summary>
        Female = 2,
    }

    /// <summary>
    /// Details about an in-app purchase that is being applied.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the value that can be used to uniquely identify a purchased product.
        /// </summary>
        string ProductId {get;}

        /// <summary>
        /// Records the resolution of this purchase.
        /// </summary>
        /// <param name='resolution'>
        /// Value indicating the outcome of this purchase.
        /// </param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// Interface for processing in-app purchases with paramaters.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// This method is run every time a valid in-app purchase is made.
        /// </summary>
        /// <param name='purchase'>
        /// An ICustomInAppPurchase representing the purchase made.
        /// </param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// Interface for setting up in-app purchases to be processed.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Handles a default in-app purchase.
        /// </summary>
        /// <param name="result">The IInAppPurchaseResult.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether an in-app purchase is valid.
        /// </summary>
        /// <param name='sku'>
        /// Result.
        /// </param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets your app's license public key for validating in-app purchases. This is a base64-encoded RSA public key. The algorithm is SHA1 with RSA encryption.
        /// </summary>
        /// <returns></returns>
        string AndroidPublicKey{get;}
    }

    /// <summary>
    /// Details about an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the ID of the purchased product.
        /// </summary>
        /// <returns>The product ID.</returns>
        string ProductId{get; }

        /// <summary>
        /// Tells the iOS store that the valid purchase has been handled and should be removed from the queue.
        /// If there are unfinished valid purchases that are not finished, the
        /// purchase will be replayed to the <c>ProcessIAPPurchaseResult</c> function on the next startup.
        /// There can be purchases with errors in them, these do not need to be finished since no valid
        /// product was recieved.
        /// </summary>
        void FinishPurchase();
    }

    /// <summary>
    /// Specifies the backing class for a Native Advertisement.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom template.
        /// </summary>
        CustomTemplate,
    }

    /// <summary>
    /// Resolution options for an in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The purchase process has resulted in a failure.
        /// </summary>
        Failure,

        /// <summary>
        /// The purchase has resulted in success.
        /// </summary>
        Success,

        /// <summary>
        /// The purchaes has been cancelled by the user.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The purchase is invalid.
        /// </summary>
        InvalidProduct,
    }
}
