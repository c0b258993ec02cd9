/*
 * Declares the questions a security policy object answers: a boolean query for each kind of
 * access, two void checks that take a class name, getExList with its length, and a dump of the
 * policy.
 */
namespace com.peltevik.JSInterp
{
    // The policy queries of the Peltevik security manager (sm), read by SecurityApi.
    public interface MotSecInterface
    {
        void dump();
        string getExList();
        int getExListlength();
        bool get_is_native_classes();
        /// <summary>
        /// The result is void, so an implementation can only report a refusal by throwing, unlike
        /// the boolean check methods.
        /// </summary>
        void checkNonSystemClass(string className);
        void checkNativeClass(string className);
        bool checkGUIAccess();
        bool checkDialogAccess();
        bool checkActiveXScripting();
        bool checkGlobalRead();
        bool checkGlobalWrite();
        bool checkGlobalDelete();
        bool checkGlobalExec();
        bool checkNetAccess();
        bool checkRegGlobalRead();
        bool checkRegGlobalWrite();
        bool checkRegGlobalDelete();
        bool checkNativeAccess();
        bool checkClassAccess();
    }
}
