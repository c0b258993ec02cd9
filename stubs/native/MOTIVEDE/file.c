/* Stands in for motivede.dll's file and process entries (FileApi): file properties and versions,
 * attribute get/set/check, directory listing, find file, copy, move, delete directory, DIRID
 * folders, install path, running processes and their loaded modules, network mounts.
 * All computed from the real file system and /proc. Windows attribute letters map as: R = owner
 * may not write; H = dot name (or set); S, A = kept in the xattr user.de.attributes (A, "archive",
 * is on for files that never had their attributes set, as on Windows); D = directory.
 * Dates are local "MM/DD/YYYY HH:MM:SS"; versions come from a PE file's VS_FIXEDFILEINFO, and a
 * file without one gets none (reason VERSION_INFO_NOT_FOUND). Paths may use '\' and a drive. */
#define _GNU_SOURCE
#include "native.h"
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <fnmatch.h>
#include <ftw.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <sys/xattr.h>
#include <sys/utsname.h>
#include <time.h>
#include <unistd.h>

#define XATTR "user.de.attributes"

/* "C:\dir\f.txt" -> "/dir/f.txt"; "dir\f" -> "dir/f". Returns a malloc'd copy. */
static char *fix(const char *p)
{
    if (!p) p = "";
    if (isalpha((unsigned char)p[0]) && p[1] == ':') p += 2;
    char *s = strdup(*p ? p : "/");
    for (char *q = s; *q; q++) if (*q == '\\') *q = '/';
    size_t n = strlen(s);
    while (n > 1 && s[n - 1] == '/') s[--n] = 0;
    return s;
}

static const char *base(const char *p) { const char *b = strrchr(p, '/'); return b ? b + 1 : p; }

static void date_str(time_t t, char *buf, size_t n) { struct tm tm; localtime_r(&t, &tm); strftime(buf, n, "%m/%d/%Y %H:%M:%S", &tm); }

/* ---- attributes ---- */
static void attr_str(const char *path, const struct stat *st, char *out)
{
    char x[16] = "";
    ssize_t k = getxattr(path, XATTR, x, sizeof x - 1);
    int kept = k >= 0;
    if (kept) x[k] = 0;
    char *o = out;
    if (!(st->st_mode & S_IWUSR)) *o++ = 'R';
    if (base(path)[0] == '.' || strchr(x, 'H')) *o++ = 'H';
    if (strchr(x, 'S')) *o++ = 'S';
    if (S_ISDIR(st->st_mode)) *o++ = 'D';
    if (kept ? strchr(x, 'A') != NULL : !S_ISDIR(st->st_mode)) *o++ = 'A';
    *o = 0;
}

static int has(const char *letters, char c) { for (; letters && *letters; letters++) if (toupper((unsigned char)*letters) == c) return 1; return 0; }

/* Sets the letters (R, H, S, A; others ignored) on path; 0 when done. */
static int set_attrs(const char *path, const char *letters)
{
    struct stat st;
    if (stat(path, &st) != 0) return -1;
    mode_t m = has(letters, 'R') ? st.st_mode & ~(S_IWUSR | S_IWGRP | S_IWOTH) : st.st_mode | S_IWUSR;
    if (chmod(path, m & 07777) != 0) return -1;
    char x[8], *o = x;
    if (has(letters, 'H')) *o++ = 'H';
    if (has(letters, 'S')) *o++ = 'S';
    if (has(letters, 'A')) *o++ = 'A';
    *o = 0;
    if (setxattr(path, XATTR, x, strlen(x), 0) != 0) {
        /* no xattrs here: fine as long as nothing beyond the default is asked for */
        if (has(letters, 'S') || (has(letters, 'H') && base(path)[0] != '.') || has(letters, 'A') == !!S_ISDIR(st.st_mode)) return -1;
    }
    return 0;
}

/* ---- versions: VS_VERSION_INFO's VS_FIXEDFILEINFO in a PE file ---- */
static int pe_versions(const char *path, char *fv, char *pv)
{
    int fd = open(path, O_RDONLY), ok = 0;
    struct stat st;
    if (fd < 0) return 0;
    if (fstat(fd, &st) == 0 && S_ISREG(st.st_mode) && st.st_size > 64) {
        unsigned char *m = mmap(NULL, st.st_size, PROT_READ, MAP_PRIVATE, fd, 0);
        if (m != MAP_FAILED) {
            static const char key[] = "VS_VERSION_INFO";
            unsigned char k16[32];
            for (int i = 0; i < 16; i++) { k16[2 * i] = key[i]; k16[2 * i + 1] = 0; }
            if (m[0] == 'M' && m[1] == 'Z') {
                for (unsigned char *p = m + 6; !ok && (p = memmem(p, st.st_size - (p - m), k16, 32)); p += 2) {
                    unsigned char *f = p - 6 + 40; /* wLength, wValueLength, wType, szKey[16], padding */
                    uint32_t v[6];
                    if (f + 24 > m + st.st_size) break;
                    memcpy(v, f, sizeof v);
                    if (v[0] != 0xFEEF04BD) continue;
                    sprintf(fv, "%u.%u.%u.%u", v[2] >> 16, v[2] & 0xFFFF, v[3] >> 16, v[3] & 0xFFFF);
                    sprintf(pv, "%u.%u.%u.%u", v[4] >> 16, v[4] & 0xFFFF, v[5] >> 16, v[5] & 0xFFFF);
                    ok = 1;
                }
            }
            munmap(m, st.st_size);
        }
    }
    close(fd);
    return ok;
}

static void add_props(ent *e, const char *path, const struct stat *st)
{
    char d[32], a[8];
    date_str(st->st_mtime, d, sizeof d);
    attr_str(path, st, a);
    ent_attr(e, "date", d);
    ent_attrf(e, "size", "%lld", S_ISDIR(st->st_mode) ? 0LL : (long long)st->st_size); /* 0 for a folder, as on Windows */
    ent_attr(e, "attributes", a);
}

static int add_versions(ent *e, const char *path)
{
    char fv[64], pv[64];
    if (!pe_versions(path, fv, pv)) return 0;
    ent_attr(e, "fileVersion", fv);
    ent_attr(e, "productVersion", pv);
    return 1;
}

/* what: 1 properties, 2 versions, 3 both */
static int file_info(const char *name, const char *p, int what)
{
    char *path = fix(p);
    struct stat st;
    ent *e = ent_new(name);
    ent_attr(e, "path", path);
    if (stat(path, &st) != 0) ent_flag(e, "FILE_NOT_FOUND");
    else {
        if (what & 1) add_props(e, path, &st);
        if ((what & 2) && !add_versions(e, path) && what == 2) ent_flag(e, "VERSION_INFO_NOT_FOUND");
    }
    free(path);
    return ent_done(e);
}

EXPORT int mdl_GetFileProperties(const char *p) { return file_info("Properties", p, 1); }
EXPORT int mdl_GetFileVersions(const char *p) { return file_info("Versions", p, 2); }
EXPORT int mdl_GetFilePropertiesAndVersions(const char *p) { return file_info("PropertiesAndVersions", p, 3); }

/* ---- the Check* entries: compare with the expected values (NULL = not compared) ---- */
unsigned mot_attr_set(const char *letters); /* engine.c: the letter set mdl_FileAttribCmp compares */

static int cmp_one(ent *e, const char *what, const char *expected, const char *actual, int attrs)
{
    if (!expected) return 0;
    int diff = !actual || (attrs ? mot_attr_set(expected) != mot_attr_set(actual) : strcasecmp(expected, actual) != 0);
    char k[64];
    snprintf(k, sizeof k, "expected%s", what); ent_attr(e, k, expected);
    if (diff) { snprintf(k, sizeof k, "actual%s", what); ent_attr(e, k, actual ? actual : ""); }
    return diff;
}

static int check(const char *name, const char *p, const char *date, const char *size, const char *attrs,
                 const char *pver, const char *fver, int dir)
{
    char *path = fix(p);
    struct stat st;
    ent *e = ent_new(name);
    ent_attr(e, dir ? "dirPath" : "filePath", path);
    if (stat(path, &st) != 0 || (dir && !S_ISDIR(st.st_mode))) ent_flag(e, dir ? "INVALID_DIRECTORY" : "FILE_NOT_FOUND");
    else {
        char d[32], s[32], a[8], fv[64], pv[64];
        int diff = 0, v = pe_versions(path, fv, pv);
        date_str(st.st_mtime, d, sizeof d);
        snprintf(s, sizeof s, "%lld", S_ISDIR(st.st_mode) ? 0LL : (long long)st.st_size);
        attr_str(path, &st, a);
        if ((pver || fver) && !v) ent_flag(e, "VERSION_INFO_NOT_FOUND");
        diff |= cmp_one(e, "Date", date, d, 0);
        diff |= cmp_one(e, "Size", size, s, 0);
        diff |= cmp_one(e, "Attributes", attrs, a, 1);
        diff |= cmp_one(e, "ProductVersion", pver, v ? pv : NULL, 0);
        diff |= cmp_one(e, "FileVersion", fver, v ? fv : NULL, 0);
        if (diff && (v || !(pver || fver))) ent_flag(e, dir ? "DIR_DIFFERENCES_FOUND" : "FILE_DIFFERENCES_FOUND");
    }
    free(path);
    return ent_done(e);
}

EXPORT int mdl_CheckFileProperties(const char *p, const char *date, const char *size, const char *attrs)
{ return check("CheckFileProperties", p, date, size, attrs, NULL, NULL, 0); }
EXPORT int mdl_CheckFileVersions(const char *p, const char *pver, const char *fver)
{ return check("CheckFileVersions", p, NULL, NULL, NULL, pver, fver, 0); }
EXPORT int mdl_CheckFileVersionsAndProperties(const char *p, const char *date, const char *size, const char *attrs, const char *pver, const char *fver)
{ return check("CheckFilePropertiesAndVersions", p, date, size, attrs, pver, fver, 0); }
EXPORT int mdl_CheckDirectoryAttributes(const char *p, const char *attrs)
{ return check("CheckDirectoryAttributes", p, NULL, NULL, attrs, NULL, NULL, 1); }

/* ---- directory attributes, file attributes ---- */
static int attrs_entry(const char *name, const char *p, const char *set, int dir)
{
    char *path = fix(p);
    struct stat st;
    ent *e = ent_new(name);
    ent_attr(e, "path", path);
    if (stat(path, &st) != 0 || (dir && !S_ISDIR(st.st_mode))) ent_flag(e, dir ? "INVALID_DIRECTORY" : "FILE_NOT_FOUND");
    else if (set && set_attrs(path, set) != 0) ent_flag(e, "SET_ATTRIBUTES_FAILED");
    else { char a[8]; stat(path, &st); attr_str(path, &st, a); ent_attr(e, "attributes", a); }
    free(path);
    return ent_done(e);
}

EXPORT int mdl_GetDirectoryAttributes(const char *p) { return attrs_entry("DirAttributes", p, NULL, 1); }
EXPORT int mdl_SetDirectoryAttributes(const char *p, const char *a) { return attrs_entry("DirAttributes", p, a ? a : "", 1); }
EXPORT int mdl_SetFileAttributes(const char *p, const char *a) { return attrs_entry("FileAttributes", p, a ? a : "", 0); }

/* ---- listing and finding: Windows masks (* ?, any case; "*.*" is everything) ---- */
static int mask_match(const char *mask, const char *name)
{
    if (!mask || !*mask || !strcmp(mask, "*.*")) return 1;
    return fnmatch(mask, name, FNM_CASEFOLD) == 0;
}

static void add_file(ent *parent, const char *path, const struct stat *st)
{
    ent *f = ent_add(parent, S_ISDIR(st->st_mode) ? "Directory" : "File");
    ent_attr(f, "name", base(path));
    ent_attr(f, "path", path);
    add_props(f, path, st);
}

/* Adds the entries of dir matching mask, descending when recurse; returns how many matched. */
static int walk(ent *e, const char *dir, const char *mask, int recurse, int depth)
{
    DIR *d = opendir(dir);
    int n = 0;
    if (!d) return 0;
    struct dirent *de;
    while ((de = readdir(d))) {
        if (!strcmp(de->d_name, ".") || !strcmp(de->d_name, "..")) continue;
        char *p;
        struct stat st;
        if (asprintf(&p, "%s%s%s", dir, dir[strlen(dir) - 1] == '/' ? "" : "/", de->d_name) < 0) continue;
        if (lstat(p, &st) == 0) {
            if (mask_match(mask, de->d_name)) { add_file(e, p, &st); n++; }
            if (recurse && S_ISDIR(st.st_mode) && depth < 64) n += walk(e, p, mask, recurse, depth + 1);
        }
        free(p);
    }
    closedir(d);
    return n;
}

EXPORT int mdl_GetDirectoryList(const char *root, const char *mask, int recurse, const char *list, int ln)
{
    (void)list; (void)ln;
    char *path = fix(root);
    struct stat st;
    ent *e = ent_new("DirListing");
    ent_attr(e, "path", path);
    ent_attr(e, "fileMask", mask ? mask : "");
    if (stat(path, &st) != 0 || !S_ISDIR(st.st_mode)) ent_flag(e, "INVALID_DIRECTORY");
    else ent_attrf(e, "count", "%d", walk(e, path, mask, recurse, 0));
    free(path);
    return ent_done(e);
}

EXPORT int mdl_FindFile(const char *root, const char *file, int recurse)
{
    char *path = fix(root);
    struct stat st;
    ent *e = ent_new("FindFile");
    ent_attr(e, "rootPath", path);
    ent_attr(e, "file", file ? file : "");
    if (stat(path, &st) != 0 || !S_ISDIR(st.st_mode)) ent_flag(e, "INVALID_DIRECTORY");
    else {
        int n = walk(e, path, file && *file ? file : "\x01", recurse, 0);
        ent_attrf(e, "count", "%d", n);
        if (n == 0) ent_flag(e, "FILE_NOT_FOUND"); /* the matches are the children */
    }
    free(path);
    return ent_done(e);
}

/* ---- copy, move, delete ---- */
static int copy_file(const char *src, const char *dst)
{
    int in = open(src, O_RDONLY), out = -1, ok = 0;
    struct stat st;
    if (in < 0 || fstat(in, &st) != 0 || !S_ISREG(st.st_mode)) goto done;
    out = open(dst, O_WRONLY | O_CREAT | O_TRUNC, st.st_mode & 0777);
    if (out < 0) goto done;
    char buf[65536];
    ssize_t n;
    while ((n = read(in, buf, sizeof buf)) > 0)
        for (char *p = buf; n > 0;) { ssize_t w = write(out, p, n); if (w <= 0) goto done; p += w; n -= w; }
    if (n < 0) goto done;
    struct timespec t[2] = { st.st_atim, st.st_mtim }; /* CopyFile keeps the dates */
    futimens(out, t);
    ok = 1;
done:
    if (in >= 0) close(in);
    if (out >= 0 && close(out) != 0) ok = 0;
    return ok;
}

EXPORT int mdl_FileCopy(const char *s, const char *d)
{
    char *src = fix(s), *dst = fix(d);
    int r = copy_file(src, dst);
    free(src); free(dst);
    return r;
}

/* Non-zero when moved; an existing destination is replaced only with unlinkDest. */
EXPORT int mdl_FileMove(const char *s, const char *d, int unlinkDest)
{
    char *src = fix(s), *dst = fix(d);
    struct stat st;
    int r = 0;
    if (lstat(src, &st) == 0 && (unlinkDest || access(dst, F_OK) != 0)) {
        if (rename(src, dst) == 0) r = 1;
        else if (errno == EXDEV && copy_file(src, dst) && unlink(src) == 0) r = 1;
    }
    free(src); free(dst);
    return r;
}

static int rm_one(const char *p, const struct stat *st, int flag, struct FTW *f)
{ (void)st; (void)f; return flag == FTW_DP ? rmdir(p) : unlink(p); }

EXPORT int mul_DeleteDirectory(const char *d)
{
    char *dir = fix(d);
    struct stat st;
    int r = stat(dir, &st) == 0 && S_ISDIR(st.st_mode) && nftw(dir, rm_one, 16, FTW_DEPTH | FTW_PHYS) == 0;
    free(dir);
    return r;
}

/* ---- DIRIDs and the install path ---- */
static int libc_dir(char *out, size_t n)
{
    FILE *f = fopen("/proc/self/maps", "r");
    char line[1024];
    int ok = 0;
    while (f && !ok && fgets(line, sizeof line, f)) {
        char *p = strchr(line, '/');
        if (p && strstr(p, "/libc.so")) { p[strcspn(p, "\n")] = 0; *strrchr(p, '/') = 0; snprintf(out, n, "%s", p); ok = 1; }
    }
    if (f) fclose(f);
    return ok;
}

/* The Linux folder standing for a Windows setup DIRID: $DE_DIRID_<n> when set, else the analogue:
 * 10 Windows -> /etc, 11 System -> the system library folder, 12 Drivers -> this kernel's
 * modules, 17 Inf -> /etc, 18 Help -> /usr/share/doc, 20 Fonts -> /usr/share/fonts, 30 boot root -> /. */
EXPORT int mul_GetDirPath(int dirid, char *buf)
{
    char env[32], dir[PATH_MAX] = "";
    struct utsname u;
    snprintf(env, sizeof env, "DE_DIRID_%d", dirid);
    if (getenv(env) && *getenv(env)) snprintf(dir, sizeof dir, "%s", getenv(env));
    else switch (dirid) {
        case 10: case 17: strcpy(dir, "/etc"); break;
        case 11: if (!libc_dir(dir, sizeof dir)) strcpy(dir, "/usr/lib"); break;
        case 12: uname(&u); snprintf(dir, sizeof dir, "/lib/modules/%s", u.release); break;
        case 18: strcpy(dir, "/usr/share/doc"); break;
        case 20: strcpy(dir, "/usr/share/fonts"); break;
        case 30: strcpy(dir, "/"); break;
        default: return 0;
    }
    size_t n = strlen(dir);
    if (n > 1 && dir[n - 1] == '/') dir[n - 1] = 0;
    return out_str(buf, 260, dir) < 260 ? (int)strlen(dir) : 0;
}

/* The -installpath the program was started with, else $PELTEVIK_INSTALLPATH. */
EXPORT int mul_GetPeltevikInstallPath(char *buf)
{
    char args[65536], *found = NULL;
    int fd = open("/proc/self/cmdline", O_RDONLY);
    ssize_t n = fd >= 0 ? read(fd, args, sizeof args - 1) : -1;
    if (fd >= 0) close(fd);
    for (char *p = args; n > 0 && p < args + n; p += strlen(p) + 1) {
        args[n] = 0;
        if (!strcasecmp(p, "-installpath") && p + strlen(p) + 1 < args + n) { found = p + strlen(p) + 1; break; }
    }
    if (!found) found = getenv("PELTEVIK_INSTALLPATH");
    return found && *found ? out_str(buf, 260, found) : 0;
}

/* ---- processes (/proc) ---- */
int proc_name(const char *pid, char *out, size_t n)
{
    char p[300], t[PATH_MAX];
    snprintf(p, sizeof p, "/proc/%s/exe", pid);
    ssize_t k = readlink(p, t, sizeof t - 1);
    if (k > 0) { t[k] = 0; char *del = strstr(t, " (deleted)"); if (del) *del = 0; snprintf(out, n, "%s", base(t)); return 1; }
    snprintf(p, sizeof p, "/proc/%s/comm", pid);
    FILE *f = fopen(p, "r");
    if (!f) return 0;
    int ok = fgets(out, n, f) != NULL;
    fclose(f);
    out[strcspn(out, "\n")] = 0;
    return ok;
}

/* Process names match without regard to case or a ".exe" on either side. */
int same_proc(const char *want, const char *have)
{
    size_t a = strlen(want), b = strlen(have);
    if (a > 4 && !strcasecmp(want + a - 4, ".exe")) a -= 4;
    if (b > 4 && !strcasecmp(have + b - 4, ".exe")) b -= 4;
    return a == b && !strncasecmp(want, have, a);
}

EXPORT int mdl_IsProcessRunning(const char *name)
{
    DIR *d = opendir("/proc");
    struct dirent *de;
    char pn[PATH_MAX];
    int r = 0;
    while (d && !r && (de = readdir(d)))
        if (isdigit((unsigned char)de->d_name[0]) && proc_name(de->d_name, pn, sizeof pn) && same_proc(name ? name : "", pn)) r = 1;
    if (d) closedir(d);
    return r;
}

/* Adds a Module child for each file mapped executable into pid (once each) to e; seen collects
 * paths already added when non-NULL (for the all-process list). */
typedef struct { char **v; int n, c; } strset;
static int seen_add(strset *s, const char *p)
{
    for (int i = 0; i < s->n; i++) if (!strcmp(s->v[i], p)) return 0;
    if (s->n == s->c) { s->c = s->c ? 2 * s->c : 64; s->v = realloc(s->v, s->c * sizeof *s->v); }
    s->v[s->n++] = strdup(p);
    return 1;
}
static void seen_free(strset *s) { for (int i = 0; i < s->n; i++) free(s->v[i]); free(s->v); s->n = s->c = 0; s->v = NULL; }

static int add_modules(ent *e, const char *pid, strset *seen)
{
    char p[300], line[PATH_MAX + 128];
    snprintf(p, sizeof p, "/proc/%s/maps", pid);
    FILE *f = fopen(p, "r");
    strset local = {0};
    int n = 0;
    if (!f) return -1;
    while (fgets(line, sizeof line, f)) {
        char perms[8], *path = strchr(line, '/');
        struct stat st;
        if (!path || sscanf(line, "%*s %7s", perms) != 1 || perms[2] != 'x') continue;
        path[strcspn(path, "\n")] = 0;
        if (!seen_add(seen ? seen : &local, path) || stat(path, &st) != 0) continue;
        ent *m = ent_add(e, "Module");
        ent_attr(m, "name", base(path));
        ent_attr(m, "path", path);
        add_props(m, path, &st);
        add_versions(m, path);
        n++;
    }
    fclose(f);
    seen_free(&local);
    return n;
}

static int user_proc(const char *pid)
{
    char p[300], c;
    snprintf(p, sizeof p, "/proc/%s/cmdline", pid);
    int fd = open(p, O_RDONLY), n = fd >= 0 ? (int)read(fd, &c, 1) : 0;
    if (fd >= 0) close(fd);
    return n == 1;
}

/* name NULL: all modules of all processes (byProcess 0) or per process (1); else that process's. */
static int modules(const char *name, int byProcess)
{
    ent *e = ent_new(name ? "LoadedModulesForProcess" : byProcess ? "LoadedModulesByProcess" : "LoadedModules");
    DIR *d = opendir("/proc");
    struct dirent *de;
    strset seen = {0};
    int procs = 0;
    char pn[PATH_MAX];
    if (name) ent_attr(e, "processName", name);
    while (d && (de = readdir(d))) {
        if (!isdigit((unsigned char)de->d_name[0]) || !proc_name(de->d_name, pn, sizeof pn)) continue;
        if (name && !same_proc(name, pn)) continue;
        if (!user_proc(de->d_name)) continue; /* kernel threads map no modules */
        if (byProcess || name) {
            ent *pe = ent_add(e, "Process");
            ent_attr(pe, "name", pn);
            ent_attr(pe, "pid", de->d_name);
            if (add_modules(pe, de->d_name, NULL) < 0) ent_flag(pe, "ACCESS_DENIED");
        } else add_modules(e, de->d_name, &seen);
        procs++;
    }
    if (d) closedir(d);
    seen_free(&seen);
    if (name && !procs) ent_flag(e, "PROCESS_NOT_FOUND");
    return ent_done(e);
}

EXPORT int mdl_GetLoadedModules(void) { return modules(NULL, 0); }
EXPORT int mdl_GetLoadedModulesByProcess(void) { return modules(NULL, 1); }
EXPORT int mdl_GetLoadedModulesForProcess(const char *name) { return modules(name && *name ? name : "", 1); }

/* The shared libraries of the System folder (DIRID 11) with their properties and versions. */
EXPORT int mdl_GetSysDllVersionInfo(void)
{
    char dir[PATH_MAX];
    ent *e = ent_new("SystemDllInfo");
    if (!mul_GetDirPath(11, dir)) ent_flag(e, "DIRID_INVALID");
    else {
        ent_attr(e, "path", dir);
        DIR *d = opendir(dir);
        struct dirent *de;
        while (d && (de = readdir(d))) {
            char *p; struct stat st;
            if (!strstr(de->d_name, ".so") && !mask_match("*.dll", de->d_name)) continue;
            if (asprintf(&p, "%s/%s", dir, de->d_name) < 0) continue;
            if (stat(p, &st) == 0 && S_ISREG(st.st_mode)) {
                ent *m = ent_add(e, "Module");
                ent_attr(m, "name", de->d_name);
                ent_attr(m, "path", p);
                add_props(m, p, &st);
                add_versions(m, p);
            }
            free(p);
        }
        if (d) closedir(d); else ent_flag(e, "INVALID_DIRECTORY");
    }
    return ent_done(e);
}

/* \\server\share (or //server/share, or a mount point) mounted as a network file system? */
EXPORT int mdl_CheckNetworkDriverMounted(const char *unc)
{
    char *want = strdup(unc ? unc : ""), src[PATH_MAX], dir[PATH_MAX], type[64], line[3 * PATH_MAX];
    for (char *q = want; *q; q++) if (*q == '\\') *q = '/';
    size_t n = strlen(want);
    while (n > 1 && want[n - 1] == '/') want[--n] = 0;
    FILE *f = fopen("/proc/mounts", "r");
    int r = 0;
    while (f && !r && fgets(line, sizeof line, f))
        if (sscanf(line, "%s %s %63s", src, dir, type) == 3 &&
            (!strcasecmp(src, want) || !strcmp(dir, want)) &&
            (strstr(type, "cifs") || strstr(type, "smb") || strstr(type, "nfs") || strstr(type, "fuse.sshfs") || strstr(type, "9p")))
            r = 1;
    if (f) fclose(f);
    free(want);
    return r;
}
