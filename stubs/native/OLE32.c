/* Stands in for the ole32.dll entry the code calls (WbemApi.SetToImpersonate): CoSetProxyBlanket,
 * which sets the authentication of a DCOM proxy. The WMI stand-in (stubs/wbemtlb) runs in this
 * process, so there is no proxy whose security could change: the call succeeds for any proxy.
 * pProxy is the 32-bit handle that com.ms.com.ComLib.unknownToPtr gives (0: none). The caller
 * passes fixed, valid levels and no principal or auth info, so nothing else is looked at. */
#include "native.h"
#include <stdint.h>

#define S_OK 0
#define E_INVALIDARG ((int32_t)0x80070057)

EXPORT int32_t CoSetProxyBlanket(int32_t pProxy, int32_t authSvc, int32_t authzSvc, const char *princName,
                                 int32_t authLevel, int32_t impLevel, void *authInfo, int32_t capabilities)
{
    (void)authSvc; (void)authzSvc; (void)princName; (void)authLevel; (void)impLevel; (void)authInfo; (void)capabilities;
    return pProxy == 0 ? E_INVALIDARG : S_OK;
}
