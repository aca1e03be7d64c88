/*
 * Exposes four fixed string pairs, each a capitalized word and its lowercase form ending in a
 * period.
 */
namespace DevExpress.UserSkins.SagePL{
    public class SagePLSkin{
        public SagePLSkin(){
        }
        public string[] SkinInfo1{
            // Each getter builds a new array, so a caller's edits never reach later reads.
            get { return new string[] { "Sage", "sage." }; }
        }
        public string[] SkinInfo2{
            get { return new string[] { "Start", "start." }; }
        }
        public string[] SkinInfo3{
            get { return new string[] { "Symfonia", "symfonia." }; }
        }
        public string[] SkinInfo4{
            get { return new string[] { "Forte", "forte." }; }
        }

    }
}
