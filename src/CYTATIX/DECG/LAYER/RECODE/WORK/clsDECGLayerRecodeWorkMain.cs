namespace CYTATIX.DECG.LAYER.RECODE.WORK
{
    /// <summary>
    /// The record layer's work object, which the algorithm interface creates and initialises.
    /// Nothing reads its state, so it holds none.
    /// </summary>
    public class clsDECGLayerRecodeWorkMain
    {
        public clsDECGLayerRecodeWorkMain()
        {
        }

        /// <summary>
        /// Record layer init; the algorithm interface calls it from its own init.
        /// </summary>
        public void LayerRecodeWork_DECGMainInit()
        {
        }
    }
}
