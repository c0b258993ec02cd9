/* Stands in for the system-information entries of MOTIVEDE (motivede.dll) that SystemApi calls,
 * answered from this machine (uname, host name). */
#include "native.h"
#include <unistd.h>
#include <sys/utsname.h>

EXPORT int mdl_GetGeneralInfo(void)
{
    struct utsname u;
    char host[256] = "";
    uname(&u);
    gethostname(host, sizeof host);
    ent *e = ent_new("GeneralInfo");
    ent_attr(e, "computerName", host);
    ent_attr(e, "osName", u.sysname);
    ent_attr(e, "osVersion", u.release);
    return ent_done(e);
}
