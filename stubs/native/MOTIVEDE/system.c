/* Stands in for the system-inventory entries of MOTIVEDE (motivede.dll) that SystemApi, Win9xApi and
 * WinNTApi call, answered from this machine: general information (uname, host name, sysinfo, the
 * user), the environment, the motherboard (/sys/class/dmi/id, where the firmware gives it) and the
 * processors (/proc/cpuinfo), the installed applications (the dpkg database), the local users and
 * groups (the passwd and group databases, i.e. /etc/passwd and /etc/group), the network cards and
 * their addresses (getifaddrs, /sys/class/net, /proc/net/route, /etc/resolv.conf) and the primary
 * IP address; the Win9x device manager views: devices (/sys/bus/pci, /proc/bus/input/devices),
 * resources (/proc/interrupts, /proc/dma, /proc/ioports, /proc/iomem), modems (serial lines with a
 * device behind them), keyboards and mice (input devices with a kbd or mouse handler). The screen
 * snapshot needs a desktop, which these hosts lack: a blank placeholder picture stands for it. */
#define _GNU_SOURCE
#include "native.h"
#include <arpa/inet.h>
#include <ctype.h>
#include <dirent.h>
#include <grp.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <netinet/in.h>
#include <pwd.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/sysinfo.h>
#include <sys/utsname.h>
#include <unistd.h>

extern char **environ;

/* s into d of n bytes, cut to fit. */
static void copy(char *d, size_t n, const char *s)
{
    size_t k = strnlen(s, n - 1);
    memcpy(d, s, k);
    d[k] = 0;
}

/* The first line of a file, without its newline, into buf; 0 when unreadable. */
static int read_line(const char *path, char *buf, size_t n)
{
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    int ok = fgets(buf, (int)n, f) != NULL;
    fclose(f);
    if (ok) buf[strcspn(buf, "\n")] = 0;
    return ok;
}

/* Adds the line of dir/file as attribute name when the file is there. */
static int attr_file(ent *e, const char *name, const char *dir, const char *file)
{
    char p[512], v[512];
    snprintf(p, sizeof p, "%s/%s", dir, file);
    if (!read_line(p, v, sizeof v)) return 0;
    ent_attr(e, name, v);
    return 1;
}

/* The "key : value" fields of /proc/cpuinfo: the model of the first processor and the count. */
static void cpu_info(ent *e)
{
    FILE *f = fopen("/proc/cpuinfo", "r");
    char line[1024], model[256] = "";
    int count = 0;
    while (f && fgets(line, sizeof line, f)) {
        char *colon = strchr(line, ':');
        if (!colon) continue;
        char *v = colon + 1;
        while (*v == ' ') v++;
        v[strcspn(v, "\n")] = 0;
        if (!strncmp(line, "processor", 9)) count++;
        else if (!model[0] && (!strncmp(line, "model name", 10) || !strncmp(line, "Model", 5) || !strncmp(line, "cpu model", 9)))
            copy(model, sizeof model, v);
    }
    if (f) fclose(f);
    if (model[0]) ent_attr(e, "processorType", model);
    ent_attrf(e, "numberOfProcessors", "%d", count ? count : (int)sysconf(_SC_NPROCESSORS_ONLN));
}

EXPORT int mdl_GetGeneralInfo(void)
{
    struct utsname u;
    struct sysinfo si;
    char host[256] = "";
    uname(&u);
    gethostname(host, sizeof host);
    ent *e = ent_new("GeneralInfo");
    ent_attr(e, "computerName", host);
    ent_attr(e, "osName", u.sysname);
    ent_attr(e, "osVersion", u.release);
    ent_attr(e, "osBuild", u.version);
    ent_attr(e, "osArchitecture", u.machine);
    struct passwd *pw = getpwuid(geteuid());
    ent_attr(e, "userName", pw ? pw->pw_name : getenv("USER"));
    cpu_info(e);
    if (sysinfo(&si) == 0) {
        unsigned long long unit = si.mem_unit ? si.mem_unit : 1;
        ent_attrf(e, "totalPhysicalMemoryKB", "%llu", si.totalram * unit / 1024);
        ent_attrf(e, "availablePhysicalMemoryKB", "%llu", si.freeram * unit / 1024);
        ent_attrf(e, "totalSwapKB", "%llu", si.totalswap * unit / 1024);
        ent_attrf(e, "availableSwapKB", "%llu", si.freeswap * unit / 1024);
        ent_attrf(e, "upTimeSeconds", "%ld", si.uptime);
    }
    return ent_done(e);
}

/* One attribute per variable of this process's environment, name = value. */
EXPORT int mdl_GetEnvironmentVariables(void)
{
    ent *e = ent_new("EnvironmentVariables");
    for (char **v = environ; v && *v; v++) {
        char *eq = strchr(*v, '=');
        if (!eq || eq == *v) continue;
        char *name = strndup(*v, eq - *v);
        ent_attr(e, name, eq + 1);
        free(name);
    }
    return ent_done(e);
}

EXPORT int mdl_GetMotherboardInfo(void)
{
    static const char *DMI = "/sys/class/dmi/id";
    static const char *FIELDS[][2] = {
        { "manufacturer", "board_vendor" }, { "product", "board_name" }, { "version", "board_version" },
        { "serialNumber", "board_serial" }, { "systemManufacturer", "sys_vendor" }, { "systemProduct", "product_name" },
        { "biosVendor", "bios_vendor" }, { "biosVersion", "bios_version" }, { "biosDate", "bios_date" },
    };
    ent *e = ent_new("MotherboardInfo");
    for (size_t i = 0; i < sizeof FIELDS / sizeof FIELDS[0]; i++) attr_file(e, FIELDS[i][0], DMI, FIELDS[i][1]);
    cpu_info(e);
    struct sysinfo si;
    if (sysinfo(&si) == 0) ent_attrf(e, "totalPhysicalMemoryKB", "%llu", (unsigned long long)si.totalram * (si.mem_unit ? si.mem_unit : 1) / 1024);
    return ent_done(e);
}

/* The packages dpkg has installed: Application {name, version, architecture, description}. */
EXPORT int mdl_GetInstalledApps(void)
{
    ent *e = ent_new("InstalledApps");
    FILE *f = fopen("/var/lib/dpkg/status", "r");
    if (!f) { ent_flag(e, "NO_PACKAGE_DATABASE"); return ent_done(e); }
    char line[4096], name[256] = "", version[256] = "", arch[64] = "", desc[1024] = "";
    int installed = 0, count = 0;
    for (int more = 1; more;) {
        more = fgets(line, sizeof line, f) != NULL;
        if (!more || line[0] == '\n') {
            if (name[0] && installed) {
                ent *a = ent_add(e, "Application");
                ent_attr(a, "name", name);
                ent_attr(a, "version", version);
                if (arch[0]) ent_attr(a, "architecture", arch);
                ent_attr(a, "description", desc);
                count++;
            }
            name[0] = version[0] = arch[0] = desc[0] = 0;
            installed = 0;
            continue;
        }
        line[strcspn(line, "\n")] = 0;
        if (!strncmp(line, "Package: ", 9)) copy(name, sizeof name, line + 9);
        else if (!strncmp(line, "Version: ", 9)) copy(version, sizeof version, line + 9);
        else if (!strncmp(line, "Architecture: ", 14)) copy(arch, sizeof arch, line + 14);
        else if (!strncmp(line, "Description: ", 13)) copy(desc, sizeof desc, line + 13);
        else if (!strncmp(line, "Status: ", 8)) installed = strstr(line, " installed") != NULL;
    }
    fclose(f);
    ent_attrf(e, "count", "%d", count);
    return ent_done(e);
}

/* ---- users and groups ---- */
EXPORT int mdl_GetUsers(void)
{
    ent *e = ent_new("Users");
    struct passwd *pw;
    int n = 0;
    setpwent();
    while ((pw = getpwent())) {
        ent *u = ent_add(e, "User");
        ent_attr(u, "name", pw->pw_name);
        ent_attrf(u, "uid", "%u", (unsigned)pw->pw_uid);
        ent_attrf(u, "gid", "%u", (unsigned)pw->pw_gid);
        struct group *g = getgrgid(pw->pw_gid);
        if (g) ent_attr(u, "primaryGroup", g->gr_name);
        ent_attr(u, "fullName", pw->pw_gecos);
        ent_attr(u, "homeDir", pw->pw_dir);
        ent_attr(u, "shell", pw->pw_shell);
        n++;
    }
    endpwent();
    ent_attrf(e, "count", "%d", n);
    return ent_done(e);
}

EXPORT int mdl_GetGroups(void)
{
    ent *e = ent_new("Groups");
    struct group *g;
    int n = 0;
    setgrent();
    while ((g = getgrent())) {
        ent *ge = ent_add(e, "Group");
        ent_attr(ge, "name", g->gr_name);
        ent_attrf(ge, "gid", "%u", (unsigned)g->gr_gid);
        char members[4096] = "";
        size_t at = 0;
        for (char **m = g->gr_mem; m && *m && at < sizeof members - 1; m++)
            at += snprintf(members + at, sizeof members - at, "%s%s", at ? "," : "", *m);
        ent_attr(ge, "members", members);
        n++;
    }
    endgrent();
    ent_attrf(e, "count", "%d", n);
    return ent_done(e);
}

/* ---- network ---- */
static void addr_str(const struct sockaddr *sa, char *buf, size_t n)
{
    buf[0] = 0;
    if (!sa) return;
    if (sa->sa_family == AF_INET) inet_ntop(AF_INET, &((const struct sockaddr_in *)sa)->sin_addr, buf, n);
    else if (sa->sa_family == AF_INET6) inet_ntop(AF_INET6, &((const struct sockaddr_in6 *)sa)->sin6_addr, buf, n);
}

/* The default gateway of interface ifname from /proc/net/route, into buf ("" when none). */
static void gateway(const char *ifname, char *buf, size_t n)
{
    FILE *f = fopen("/proc/net/route", "r");
    char line[512], name[64];
    unsigned dest, gw, flags;
    buf[0] = 0;
    if (!f) return;
    if (fgets(line, sizeof line, f)) /* the heading */
        while (fgets(line, sizeof line, f))
            if (sscanf(line, "%63s %x %x %x", name, &dest, &gw, &flags) == 4 && !strcmp(name, ifname) && dest == 0 && (flags & 2)) {
                struct in_addr a = { gw };
                inet_ntop(AF_INET, &a, buf, n);
                break;
            }
    fclose(f);
}

/* The nameserver, domain and search lines of /etc/resolv.conf. */
static void resolv(ent *e)
{
    FILE *f = fopen("/etc/resolv.conf", "r");
    char line[512], dns[512] = "", dom[256] = "", search[512] = "";
    while (f && fgets(line, sizeof line, f)) {
        char word[32], rest[512];
        if (sscanf(line, "%31s %511[^\n]", word, rest) != 2) continue;
        if (!strcmp(word, "nameserver")) { size_t k = strlen(dns); snprintf(dns + k, sizeof dns - k, "%s%s", k ? " " : "", rest); }
        else if (!strcmp(word, "domain")) copy(dom, sizeof dom, rest);
        else if (!strcmp(word, "search")) copy(search, sizeof search, rest);
    }
    if (f) fclose(f);
    ent_attr(e, "DNSDomain", dom);
    ent_attr(e, "DNSNameServer", dns);
    ent_attr(e, "DNSSuffixSearchOrder", search);
}

/* IPConfiguration {hostName, DNS...} with one EthernetAdapter per interface: Description (the
 * interface), physicalAddress, status, IPAddress/SubnetMask (the first IPv4 one), IPv6Address,
 * DefaultGateway - the names Win2kApi.GetTCPIPSettings gives them. */
EXPORT int mdl_GetNetworkCardInfo(void)
{
    ent *e = ent_new("IPConfiguration");
    char host[256] = "";
    gethostname(host, sizeof host);
    ent_attr(e, "hostName", host);
    resolv(e);
    struct ifaddrs *all = NULL;
    if (getifaddrs(&all) != 0) { ent_flag(e, "NETWORK_INFO_NOT_AVAILABLE"); return ent_done(e); }
    struct if_nameindex *idx = if_nameindex();
    for (struct if_nameindex *i = idx; i && i->if_index; i++) {
        ent *a = ent_add(e, "EthernetAdapter");
        char dir[300], buf[INET6_ADDRSTRLEN + 8];
        ent_attr(a, "Description", i->if_name);
        snprintf(dir, sizeof dir, "/sys/class/net/%s", i->if_name);
        attr_file(a, "physicalAddress", dir, "address");
        attr_file(a, "status", dir, "operstate");
        int v4 = 0, v6 = 0;
        for (struct ifaddrs *x = all; x; x = x->ifa_next) {
            if (!x->ifa_addr || strcmp(x->ifa_name, i->if_name)) continue;
            if (x->ifa_addr->sa_family == AF_INET && !v4++) {
                addr_str(x->ifa_addr, buf, sizeof buf);
                ent_attr(a, "IPAddress", buf);
                addr_str(x->ifa_netmask, buf, sizeof buf);
                ent_attr(a, "SubnetMask", buf);
            } else if (x->ifa_addr->sa_family == AF_INET6 && !v6++) {
                addr_str(x->ifa_addr, buf, sizeof buf);
                ent_attr(a, "IPv6Address", buf);
            }
        }
        gateway(i->if_name, buf, sizeof buf);
        if (buf[0]) ent_attr(a, "DefaultGateway", buf);
    }
    if (idx) if_freenameindex(idx);
    freeifaddrs(all);
    return ent_done(e);
}

/* The first IPv4 address of an interface that is up and not the loopback, else the loopback's. */
EXPORT int mul_GetIpAddress(char *buf)
{
    struct ifaddrs *all = NULL, *x;
    char found[INET_ADDRSTRLEN] = "", lo[INET_ADDRSTRLEN] = "";
    if (getifaddrs(&all) != 0) return 0;
    for (x = all; x && !found[0]; x = x->ifa_next) {
        if (!x->ifa_addr || x->ifa_addr->sa_family != AF_INET || !(x->ifa_flags & IFF_UP)) continue;
        if (x->ifa_flags & IFF_LOOPBACK) { if (!lo[0]) addr_str(x->ifa_addr, lo, sizeof lo); }
        else addr_str(x->ifa_addr, found, sizeof found);
    }
    freeifaddrs(all);
    const char *ip = found[0] ? found : lo;
    return ip[0] ? out_str(buf, INET_ADDRSTRLEN, ip) : 0;
}

/* ---- the Win9x device manager views ---- */

/* The blocks of /proc/bus/input/devices; with handler non-NULL only those whose handlers include it. */
static int input_devices(ent *e, const char *child, const char *handler)
{
    FILE *f = fopen("/proc/bus/input/devices", "r");
    char line[1024], name[256] = "", phys[256] = "", handlers[256] = "";
    int n = 0;
    if (!f) return 0;
    for (int more = 1; more;) {
        more = fgets(line, sizeof line, f) != NULL;
        if (!more || line[0] == '\n') {
            if (name[0] && (!handler || strstr(handlers, handler))) {
                ent *d = ent_add(e, child);
                ent_attr(d, "Device Description", name);
                ent_attr(d, "Port", phys);
                ent_attr(d, "Handlers", handlers);
                n++;
            }
            name[0] = phys[0] = handlers[0] = 0;
            continue;
        }
        line[strcspn(line, "\n")] = 0;
        if (!strncmp(line, "N: Name=", 8)) { copy(name, sizeof name, line + 8 + (line[8] == '"')); name[strcspn(name, "\"")] = 0; }
        else if (!strncmp(line, "P: Phys=", 8)) copy(phys, sizeof phys, line + 8);
        else if (!strncmp(line, "H: Handlers=", 12)) copy(handlers, sizeof handlers, line + 12);
    }
    fclose(f);
    return n;
}

EXPORT int mdl_GetDeviceInfo(void)
{
    ent *e = ent_new("DeviceInfo");
    DIR *d = opendir("/sys/bus/pci/devices");
    struct dirent *de;
    while (d && (de = readdir(d))) {
        if (de->d_name[0] == '.') continue;
        char dir[300], drv[320], t[300];
        snprintf(dir, sizeof dir, "/sys/bus/pci/devices/%s", de->d_name);
        ent *x = ent_add(e, "Device");
        ent_attr(x, "bus", "PCI");
        ent_attr(x, "location", de->d_name);
        attr_file(x, "class", dir, "class");
        attr_file(x, "vendorId", dir, "vendor");
        attr_file(x, "deviceId", dir, "device");
        snprintf(drv, sizeof drv, "%s/driver", dir);
        ssize_t k = readlink(drv, t, sizeof t - 1);
        if (k > 0) { t[k] = 0; ent_attr(x, "driver", strrchr(t, '/') ? strrchr(t, '/') + 1 : t); }
    }
    if (d) closedir(d);
    input_devices(e, "InputDevice", NULL);
    return ent_done(e);
}

/* One child per line of a /proc table, its text kept whole (trimmed). */
static void proc_table(ent *e, const char *name, const char *path, int skip)
{
    FILE *f = fopen(path, "r");
    char line[1024];
    ent *t = ent_add(e, name);
    int n = 0;
    if (!f) { ent_flag(t, "NOT_AVAILABLE"); return; }
    while (fgets(line, sizeof line, f)) {
        if (skip-- > 0) continue;
        char *s = line;
        while (isspace((unsigned char)*s)) s++;
        s[strcspn(s, "\n")] = 0;
        if (!*s) continue;
        char an[32];
        snprintf(an, sizeof an, "entry%d", ++n);
        ent_attr(t, an, s);
    }
    fclose(f);
}

EXPORT int mdl_GetResourceInfo(void)
{
    ent *e = ent_new("ResourceInfo");
    proc_table(e, "InterruptRequests", "/proc/interrupts", 1);
    proc_table(e, "DirectMemoryAccess", "/proc/dma", 0);
    proc_table(e, "InputOutput", "/proc/ioports", 0);
    proc_table(e, "Memory", "/proc/iomem", 0);
    return ent_done(e);
}

/* Serial lines with a device behind them (a UART, a USB modem or serial adapter). */
EXPORT int mdl_GetModemInfo(void)
{
    ent *e = ent_new("ModemInfo");
    DIR *d = opendir("/sys/class/tty");
    struct dirent *de;
    while (d && (de = readdir(d))) {
        char p[300], t[300];
        if (strncmp(de->d_name, "ttyS", 4) && strncmp(de->d_name, "ttyACM", 6) && strncmp(de->d_name, "ttyUSB", 6)) continue;
        snprintf(p, sizeof p, "/sys/class/tty/%s/device/driver", de->d_name);
        ssize_t k = readlink(p, t, sizeof t - 1);
        if (k <= 0) continue;
        t[k] = 0;
        if (!strncmp(de->d_name, "ttyS", 4)) { /* an 8250 port with no UART answers "unknown" */
            char ty[32] = "";
            snprintf(p, sizeof p, "/sys/class/tty/%s", de->d_name);
            char f[320];
            snprintf(f, sizeof f, "%s/type", p);
            if (read_line(f, ty, sizeof ty) && !strcmp(ty, "0")) continue;
        }
        ent *m = ent_add(e, "Modem");
        char dev[300];
        snprintf(dev, sizeof dev, "/dev/%s", de->d_name);
        ent_attr(m, "Port", dev);
        ent_attr(m, "Port Driver", strrchr(t, '/') ? strrchr(t, '/') + 1 : t);
    }
    if (d) closedir(d);
    return ent_done(e);
}

EXPORT int mdl_GetKeyboardInfo(void)
{
    ent *e = ent_new("KeyboardInfo");
    if (!input_devices(e, "Keyboard", "kbd")) ent_attr(e, "type", "unknown");
    return ent_done(e);
}

EXPORT int mdl_GetMouseInfo(void)
{
    ent *e = ent_new("MouseInfo");
    if (!input_devices(e, "Mouse", "mouse")) ent_attr(e, "type", "unknown");
    return ent_done(e);
}

/* No desktop to take a picture of: a blank (white) 64x48 24-bit BMP at destPath stands for it.
 * 0, or 1 when the file cannot be written. */
EXPORT int mdl_GetScreenSnapshot(const char *destPath)
{
    enum { W = 64, H = 48, ROW = W * 3, DATA = ROW * H };
    unsigned char hdr[54] = { 'B', 'M' }, row[ROW];
    /* little-endian: file size, pixel offset, info header size, width, height, pixel data size */
    const int at[] = { 2, 10, 14, 18, 22, 34 }, val[] = { 54 + DATA, 54, 40, W, H, DATA };
    for (int i = 0; i < 6; i++)
        for (int b = 0; b < 4; b++) hdr[at[i] + b] = (unsigned char)(val[i] >> (8 * b));
    hdr[26] = 1;  /* planes */
    hdr[28] = 24; /* bits per pixel */
    memset(row, 0xff, sizeof row);
    FILE *f = destPath ? fopen(destPath, "wb") : NULL;
    if (!f) return 1;
    int ok = fwrite(hdr, 1, sizeof hdr, f) == sizeof hdr;
    for (int y = 0; ok && y < H; y++) ok = fwrite(row, 1, sizeof row, f) == sizeof row;
    return fclose(f) == 0 && ok ? 0 : 1;
}
