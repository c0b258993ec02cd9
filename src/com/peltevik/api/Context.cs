using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.peltevik.api {

    /**
     * Contains some API object references.
     */
    public class Context {
        /** reference to the MetaFrame */
            public MetaFrame mf;
        /** reference to MetaFrame ID string */
        public String MetaFrameId;
        /** reference to SubFrame ID string */
        public String SubFrameId;
        /** root installation dir */
        public String peltevikInstallPath;
        /** temporary directory of APIs */
        public String tmpDir;
        /** constructor */
        public Context(MetaFrame mf) {
            // Only mf is set here; MetaFrameId, SubFrameId, peltevikInstallPath and tmpDir stay
            // null until a caller assigns them.
            this.mf = mf;
        }
        //###################################################
        //## Redefined Method
        //###################################################
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

    }
}
