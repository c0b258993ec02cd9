/* Stands in for the Windows NT entries of MOTIVEDE (motivede.dll) that WinNTApi and OleApi call and
 * that only Windows has: the Service Control Manager's services, driver services and drivers, the
 * event log, the video and SCSI adapters, the winmsd diagnostics report and the win.ini OLE servers
 * the registry maps. All but the event log answer from the registry stand-in's store (registry.c),
 * where Windows itself keeps that data:
 *   services, driver services, drivers: HKLM\SYSTEM\CurrentControlSet\Services\<name>, its values
 *     Type (0x10/0x20 a Win32 service, 1 a kernel driver, 2 a file system driver), Start (0 boot,
 *     1 system, 2 automatic, 3 manual, 4 disabled), ErrorControl, DisplayName, ImagePath, ObjectName,
 *     Group, Description. The store has no running state, so none is given.
 *   video: HKLM\HARDWARE\DEVICEMAP\VIDEO, values \Device\VideoN naming the device's key
 *     (\Registry\Machine\System\...\Services\<drv>\Device0) with its HardwareInformation.* values;
 *   SCSI: HKLM\HARDWARE\DEVICEMAP\Scsi, "Scsi Port N" \ "Scsi Bus N" \ "Target Id N" \
 *     "Logical Unit Id N", each level an entity holding the key's values;
 *   win.ini OLE servers: the values of the key the caller names.
 * The event log is the text file $DE_EVENTLOG, else ~/.de/eventlog (format in eventlog.sample beside
 * this file), read afresh on every call. The diagnostics report describes this machine. */
#define _GNU_SOURCE
#include "native.h"
#include <arpa/inet.h>
#include <ifaddrs.h>
#include <mntent.h>
#include <stdarg.h>
#include <netinet/in.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <sys/statvfs.h>
#include <sys/utsname.h>
#include <time.h>
#include <unistd.h>

/* registry.c */
int mdl_GetRegistryEntryList(const char *root, const char *path);
int mdl_GetRegSubkeyTree(const char *root, const char *path);

extern char **environ;

/* ---- reading the registry stand-in's result trees ---- */
static NativeEntity *tree_at(int p) { return (NativeEntity *)(uintptr_t)(uint32_t)p; }
static NativeEntity *kid(const NativeEntity *e, int i) { return (NativeEntity *)(uintptr_t)((uint32_t *)(uintptr_t)e->entities)[i]; }
static MotEntityAttr *attr_at(const NativeEntity *e, int i) { return (MotEntityAttr *)(uintptr_t)((uint32_t *)(uintptr_t)e->attributes)[i]; }

static const char *attr(const NativeEntity *e, const char *name)
{
    for (int i = 0; i < e->numAttributes; i++)
        if (!strcasecmp(attr_at(e, i)->name, name)) return attr_at(e, i)->value;
    return NULL;
}

/* The data of value name among e's Value children, or NULL. */
static const char *value(const NativeEntity *e, const char *name)
{
    for (int i = 0; i < e->numEntities; i++) {
        NativeEntity *k = kid(e, i);
        const char *vn = attr(k, "valueName");
        if (!strcmp(k->name, "Value") && vn && !strcasecmp(vn, name)) return attr(k, "value");
    }
    return NULL;
}

static void copy_value(ent *to, const char *name, const NativeEntity *key, const char *valueName)
{
    const char *v = value(key, valueName);
    if (v) ent_attr(to, name, v);
}

static const char *start_type(const char *start)
{
    static const char *T[] = { "Boot", "System", "Automatic", "Manual", "Disabled" };
    int s = start ? atoi(start) : -1;
    return s >= 0 && s <= 4 ? T[s] : "Unknown";
}

/* The Services keys; what: 0 Win32 services, 1 driver services, 2 drivers. */
static int services(const char *name, const char *child, int what)
{
    int p = mdl_GetRegSubkeyTree("HKLM", "SYSTEM\\CurrentControlSet\\Services");
    NativeEntity *t = tree_at(p);
    ent *e = ent_new(name);
    int n = 0;
    if (!t) ent_flag(e, "SERVICES_NOT_AVAILABLE");
    else if (t->isInteresting) ent_flag(e, t->reason ? t->reason : "SERVICES_NOT_AVAILABLE");
    else for (int i = 0; i < t->numEntities; i++) {
        NativeEntity *s = kid(t, i);
        const char *key = attr(s, "key"), *type = value(s, "Type");
        if (strcmp(s->name, "Subkey") || !key || !type) continue;
        unsigned ty = (unsigned)strtoul(type, NULL, 0);
        if (what == 0 ? !(ty & 0x30) : !(ty & 0x0f)) continue;
        ent *x = ent_add(e, child);
        const char *image = value(s, "ImagePath");
        ent_attr(x, "name", key);
        if (what == 2) {
            char def[300];
            snprintf(def, sizeof def, "System32\\drivers\\%s.sys", key);
            ent_attr(x, "file", image ? image : def);
            copy_value(x, "displayName", s, "DisplayName");
            ent_attr(x, "startType", start_type(value(s, "Start")));
        } else {
            copy_value(x, "displayName", s, "DisplayName");
            ent_attr(x, "serviceType", ty & 0x20 ? "Win32 share process" : ty & 0x10 ? "Win32 own process"
                                      : ty & 0x02 ? "File system driver" : ty & 0x01 ? "Kernel driver" : "Driver");
            ent_attr(x, "startType", start_type(value(s, "Start")));
            if (what == 1) copy_value(x, "errorControl", s, "ErrorControl");
            if (image) ent_attr(x, "imagePath", image);
            if (what == 0) copy_value(x, "account", s, "ObjectName");
            copy_value(x, "group", s, "Group");
            copy_value(x, "description", s, "Description");
        }
        n++;
    }
    ent_attrf(e, "count", "%d", n);
    if (p) low_free_tree(p);
    return ent_done(e);
}

EXPORT int mdl_GetServicesList(void) { return services("ServicesInfo", "Service", 0); }
EXPORT int mdl_GetDriverServicesList(void) { return services("DriverServicesInfo", "DriverService", 1); }
EXPORT int mdl_GetDriversList(void) { return services("InstalledDrivers", "Driver", 2); }

/* ---- the event log ---- */
#define EV_FIELDS 10
static const char *EV_NAMES[EV_FIELDS] = { "log", "recordNumber", "timeGenerated", "eventType", "source", "eventID", "category", "user", "computer", "description" };

/* Entries of log source (any case), newest first with direction 1 (else oldest first), from position
 * startIdx in the log (-1: its end in that direction), count of them (0: all). */
EXPORT int mdl_GetEventLogEntries(const char *source, int direction, int startIdx, int count)
{
    const char *v = getenv("DE_EVENTLOG"), *home = getenv("HOME");
    char path[1024];
    if (v && *v) snprintf(path, sizeof path, "%s", v);
    else snprintf(path, sizeof path, "%s/.de/eventlog", home && *home ? home : "/root");
    ent *e = ent_new("EventLogEntries");
    ent_attr(e, "log", source);
    FILE *f = fopen(path, "r");
    if (!f) { ent_flag(e, "EVENTLOG_OPEN_FAILED"); return ent_done(e); }
    char **lines = NULL, line[8192];
    int n = 0, cap = 0;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (!line[0] || line[0] == '#') continue;
        size_t k = strcspn(line, "\t");
        if (!source || strlen(source) != k || strncasecmp(line, source, k)) continue;
        if (n == cap) { cap = cap ? 2 * cap : 64; lines = realloc(lines, cap * sizeof *lines); if (!lines) abort(); }
        lines[n++] = strdup(line);
    }
    fclose(f);
    int step = direction == 1 ? -1 : 1, at = startIdx >= 0 ? startIdx : (step < 0 ? n - 1 : 0), taken = 0;
    for (; at >= 0 && at < n && (count <= 0 || taken < count); at += step, taken++) {
        ent *x = ent_add(e, "EventLogEntry");
        char *s = lines[at];
        for (int i = 0; i < EV_FIELDS; i++) {
            char *tab = i < EV_FIELDS - 1 ? strchr(s, '\t') : NULL;
            if (tab) *tab = 0;
            if (i) ent_attr(x, EV_NAMES[i], s);
            if (!tab) break;
            s = tab + 1;
        }
    }
    for (int i = 0; i < n; i++) free(lines[i]);
    free(lines);
    ent_attrf(e, "count", "%d", taken);
    return ent_done(e);
}

/* ---- video and SCSI adapters ---- */
EXPORT int mdl_GetVideoAdapterInfo(void)
{
    static const char *HW[][2] = {
        { "adapterString", "HardwareInformation.AdapterString" }, { "chipType", "HardwareInformation.ChipType" },
        { "dacType", "HardwareInformation.DacType" }, { "memorySize", "HardwareInformation.MemorySize" },
        { "biosString", "HardwareInformation.BiosString" }, { "displayDrivers", "InstalledDisplayDrivers" },
        { "deviceDescription", "Device Description" },
    };
    int p = mdl_GetRegistryEntryList("HKLM", "HARDWARE\\DEVICEMAP\\VIDEO");
    NativeEntity *map = tree_at(p);
    ent *e = ent_new("VideoAdapterInfo");
    if (!map || map->isInteresting) ent_flag(e, map && map->reason ? map->reason : "VIDEO_INFO_NOT_AVAILABLE");
    else for (int i = 0; i < map->numEntities; i++) {
        NativeEntity *m = kid(map, i);
        const char *dev = attr(m, "valueName"), *where = attr(m, "value");
        if (!dev || !where || strncasecmp(dev, "\\Device\\Video", 13)) continue;
        const char *pre = "\\Registry\\Machine\\";
        const char *key = !strncasecmp(where, pre, strlen(pre)) ? where + strlen(pre) : where;
        ent *x = ent_add(e, "VideoAdapter");
        ent_attr(x, "device", dev);
        ent_attr(x, "registryKey", where);
        int q = mdl_GetRegistryEntryList("HKLM", key);
        NativeEntity *k = tree_at(q);
        if (!k || k->isInteresting) ent_flag(x, k && k->reason ? k->reason : "VIDEO_INFO_NOT_AVAILABLE");
        else for (size_t j = 0; j < sizeof HW / sizeof HW[0]; j++) copy_value(x, HW[j][0], k, HW[j][1]);
        if (q) low_free_tree(q);
    }
    if (p) low_free_tree(p);
    return ent_done(e);
}

/* A registry subtree as entities: a key's values as attributes, its subkeys as children. */
static void subtree(ent *to, const NativeEntity *k)
{
    for (int i = 0; i < k->numEntities; i++) {
        NativeEntity *c = kid(k, i);
        if (!strcmp(c->name, "Value")) {
            const char *vn = attr(c, "valueName");
            ent_attr(to, vn && *vn ? vn : "default", attr(c, "value"));
        } else if (!strcmp(c->name, "Subkey")) subtree(ent_add(to, attr(c, "key")), c);
    }
}

EXPORT int mdl_GetScsiCardInfo(void)
{
    int p = mdl_GetRegSubkeyTree("HKLM", "HARDWARE\\DEVICEMAP\\Scsi");
    NativeEntity *t = tree_at(p);
    ent *e = ent_new("ScsiAdapterInfo");
    if (!t || t->isInteresting) ent_flag(e, t && t->reason ? t->reason : "SCSI_INFO_NOT_AVAILABLE");
    else subtree(e, t);
    if (p) low_free_tree(p);
    return ent_done(e);
}

/* ---- the win.ini OLE servers the registry maps: one attribute per value of root\subKey ---- */
EXPORT int mdl_getWinIniOLEServers(const char *root, const char *subKey)
{
    int p = mdl_GetRegistryEntryList(root, subKey);
    NativeEntity *t = tree_at(p);
    ent *e = ent_new("WinIniOLEServers");
    if (!t || t->isInteresting) ent_flag(e, t && t->reason ? t->reason : "GET_OLE_SERVER_LIST_FAILED");
    else for (int i = 0; i < t->numEntities; i++) {
        NativeEntity *v = kid(t, i);
        const char *vn = attr(v, "valueName");
        if (vn && *vn) ent_attr(e, vn, attr(v, "value"));
    }
    if (p) low_free_tree(p);
    return ent_done(e);
}

/* ---- the diagnostics report: text written as UTF-16LE with a BOM, as winmsd's /f report ---- */
typedef struct { char *s; size_t n, c; } buf;
static void put(buf *b, const char *fmt, ...) __attribute__((format(printf, 2, 3)));
static void put(buf *b, const char *fmt, ...)
{
    char *s; va_list ap;
    va_start(ap, fmt);
    int k = vasprintf(&s, fmt, ap);
    va_end(ap);
    if (k < 0) abort();
    if (b->n + k + 1 > b->c) { b->c = 2 * (b->n + k + 1); b->s = realloc(b->s, b->c); if (!b->s) abort(); }
    memcpy(b->s + b->n, s, k + 1);
    b->n += k;
    free(s);
}

static void put_file(buf *b, const char *title, const char *path)
{
    FILE *f = fopen(path, "r");
    char line[1024];
    put(b, "\r\n%s\r\n", title);
    while (f && fgets(line, sizeof line, f)) { line[strcspn(line, "\n")] = 0; put(b, "  %s\r\n", line); }
    if (f) fclose(f);
}

/* UTF-8 -> UTF-16LE, BOM first; 0 when written. */
static int write_utf16(const char *path, const char *s)
{
    FILE *f = fopen(path, "wb");
    if (!f) return 2;
    fputc(0xFF, f); fputc(0xFE, f);
    for (const unsigned char *p = (const unsigned char *)s; *p;) {
        unsigned c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        while (more-- && (*p & 0xC0) == 0x80) c = c << 6 | (*p++ & 0x3F);
        if (c >= 0x10000) { c -= 0x10000; unsigned hi = 0xD800 | c >> 10, lo = 0xDC00 | (c & 0x3FF); fputc(hi & 0xFF, f); fputc(hi >> 8, f); c = lo; }
        fputc(c & 0xFF, f); fputc(c >> 8 & 0xFF, f);
    }
    return fclose(f) == 0 ? 0 : 3;
}

EXPORT int mdl_GetDiagnosticsReport(const char *destPath, int timeout)
{
    (void)timeout;
    if (!destPath) return 1;
    char *path = strdup(destPath), host[256] = "", when[64];
    for (char *q = path; *q; q++) if (*q == '\\') *q = '/';
    buf b = {0};
    struct utsname u;
    uname(&u);
    gethostname(host, sizeof host);
    time_t now = time(NULL);
    strftime(when, sizeof when, "%m/%d/%Y %H:%M:%S", localtime(&now));
    put(&b, "Diagnostics Report For \\\\%s\r\n", host);
    put(&b, "----------------------------------------------------------------------\r\n");
    put(&b, "OS Version Report\r\n  %s %s %s (%s)\r\n  Report time: %s\r\n", u.sysname, u.release, u.version, u.machine, when);
    put_file(&b, "System Report: processors", "/proc/cpuinfo");
    put_file(&b, "Memory Report", "/proc/meminfo");
    put(&b, "\r\nDrives Report\r\n");
    FILE *m = setmntent("/proc/mounts", "r");
    struct mntent *me;
    while (m && (me = getmntent(m))) {
        struct statvfs sv;
        if (statvfs(me->mnt_dir, &sv) != 0 || sv.f_blocks == 0) continue;
        put(&b, "  %s on %s (%s): %llu KB total, %llu KB free\r\n", me->mnt_fsname, me->mnt_dir, me->mnt_type,
            (unsigned long long)sv.f_blocks * sv.f_frsize / 1024, (unsigned long long)sv.f_bavail * sv.f_frsize / 1024);
    }
    if (m) endmntent(m);
    put(&b, "\r\nNetwork Report\r\n");
    struct ifaddrs *all = NULL;
    if (getifaddrs(&all) == 0) {
        for (struct ifaddrs *x = all; x; x = x->ifa_next) {
            char a[INET6_ADDRSTRLEN] = "";
            if (!x->ifa_addr) continue;
            if (x->ifa_addr->sa_family == AF_INET) inet_ntop(AF_INET, &((struct sockaddr_in *)x->ifa_addr)->sin_addr, a, sizeof a);
            else if (x->ifa_addr->sa_family == AF_INET6) inet_ntop(AF_INET6, &((struct sockaddr_in6 *)x->ifa_addr)->sin6_addr, a, sizeof a);
            else continue;
            put(&b, "  %s: %s\r\n", x->ifa_name, a);
        }
        freeifaddrs(all);
    }
    put(&b, "\r\nEnvironment Report\r\n");
    for (char **v = environ; v && *v; v++) put(&b, "  %s\r\n", *v);
    int r = write_utf16(path, b.s);
    free(b.s);
    free(path);
    return r;
}
