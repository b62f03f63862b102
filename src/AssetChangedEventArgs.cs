/*
 * Bundles two settable integer ids, AssetId and CombiId, with no validation.
 */
namespace O.Menu.Trade.FutureIns
{
    public class AssetChangedEventArgs
    {
        public int AssetId { get; set; }
        public int CombiId { get; set; }    
    }
}
