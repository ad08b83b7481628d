namespace EvreNo.Properties {
    
    
    /// <summary>
    /// The program's embedded resources.
    /// </summary>
    internal class Resources {
        
        /// <summary>
        /// The shutter sound played with each still (a WAV stream).
        /// </summary>
        internal static global::System.IO.Stream shutter {
            get {
                return typeof(Resources).Assembly.GetManifestResourceStream("EvreNo.shutter.wav");
            }
        }
    }
}
