/* Stands in for the ole32.dll entry the code calls (WbemApi.SetToImpersonate): CoSetProxyBlanket,
 * which sets the authentication of a DCOM proxy. The WMI stand-in (stubs/wbemtlb) runs in this
 * process, so there is no proxy whose security could change: the call checks its arguments as ole32
 * does and succeeds. pProxy is the 32-bit handle that com.ms.com.ComLib.unknownToPtr gives (0: none). */
#include "native.h"
#include <stdint.h>

#define S_OK 0
#define E_INVALIDARG ((int32_t)0x80070057)
#define RPC_C_AUTHN_LEVEL_PKT_PRIVACY 6 /* levels 0 (default) .. 6 */
#define RPC_C_IMP_LEVEL_DELEGATE 4      /* levels 0 (default) .. 4 */

/* princName comes as char* (CharSet.Ansi), authInfo as AsAny made it (NULL here). */
EXPORT int32_t CoSetProxyBlanket(int32_t pProxy, int32_t authSvc, int32_t authzSvc, const char *princName,
                                 int32_t authLevel, int32_t impLevel, void *authInfo, int32_t capabilities)
{
    (void)authSvc; (void)authzSvc; (void)princName; (void)authInfo; (void)capabilities;
    if (pProxy == 0)
        return E_INVALIDARG;
    if (authLevel < 0 || authLevel > RPC_C_AUTHN_LEVEL_PKT_PRIVACY)
        return E_INVALIDARG;
    if (impLevel < 0 || impLevel > RPC_C_IMP_LEVEL_DELEGATE)
        return E_INVALIDARG;
    return S_OK;
}
