/* Stands in for client_motkt.dll's profile entries (ProfilerApi): generate a profile from a manifest,
 * check or compare it against the machine, check all profiles, restore or roll back, delete.
 * A profile is the folder <PROFILES_DIR>\<name>: PROFILES_DIR is the value of
 * HKLM\Software\Microsoft\Windows\CurrentVersion\Installer (WndInstallerApi.AsstKey)
 * in the registry stand-in (mdl_GetRegistryEntry of libMOTIVEDE.so beside this library), <name> the
 * manifest's [ProfileInfo] name. The manifest is a map-args file ([Section] lines, then entries,
 * %XX-encoded as MapArgs reads them); its [Files] entries, one path a line, are the files profiled.
 * The folder holds kt.pmf, a map-args file: [ProfileInfo] with the manifest's entries and mapName,
 * mapUUID, profileDate added; [Files] with one <path>=<size> <mtime> (or <path>=missing) a file; and
 * files/<n>, a copy of the n-th file (from 0), which restore copies back.
 * Arguments naming a profile take its name, or a folder when they hold a \ or /. Paths lose a drive
 * letter and take \ as /. Reasons: "differences found", "Directory does not exist",
 * "Delete operation failed", MANIFEST_NOT_FOUND, NO_PROFILE_NAME, PROFILES_DIR_NOT_SET,
 * PROFILE_NOT_FOUND, "Cannot write the profile", "Restore failed". The status-window flag is ignored. */
#define _GNU_SOURCE
#include "native.h"
#include <ctype.h>
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <ftw.h>
#include <limits.h>
#include <libgen.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef struct { char **v; int n; } list;

static void list_add(list *l, const char *s)
{
    if (!(l->n & (l->n - 1))) { l->v = realloc(l->v, (l->n ? 2 * l->n : 1) * sizeof *l->v); if (!l->v) abort(); }
    if (!(l->v[l->n++] = strdup(s))) abort();
}

static void list_free(list *l) { for (int i = 0; i < l->n; i++) free(l->v[i]); free(l->v); l->v = NULL; l->n = 0; }

/* "C:\dir\f.txt" -> "/dir/f.txt"; "dir\f" -> "dir/f" (as MOTIVEDE's file entries take paths). Malloc'd. */
static char *fix(const char *p)
{
    if (!p) p = "";
    if (isalpha((unsigned char)p[0]) && p[1] == ':') p += 2;
    char *s = strdup(*p ? p : "/");
    if (!s) abort();
    for (char *q = s; *q; q++) if (*q == '\\') *q = '/';
    size_t n = strlen(s);
    while (n > 1 && s[n - 1] == '/') s[--n] = 0;
    return s;
}

/* MapArgs' decoding of an entry (%XX, + for a space), in place */
static void decode(char *s)
{
    char *o = s;
    for (; *s; s++) {
        if (*s == '+') *o++ = ' ';
        else if (*s == '%' && isxdigit((unsigned char)s[1]) && isxdigit((unsigned char)s[2])) {
            char h[3] = { s[1], s[2], 0 };
            *o++ = (char)strtol(h, NULL, 16);
            s += 2;
        } else *o++ = *s;
    }
    *o = 0;
}

/* writes s so that decode gives it back */
static void put_encoded(FILE *f, const char *s)
{
    for (; s && *s; s++) {
        if (*s == '%' || *s == '+' || (unsigned char)*s < 0x20) fprintf(f, "%%%02X", (unsigned char)*s);
        else fputc(*s, f);
    }
}

/* The decoded entries of [section] of a map-args file into l; 0 when the file cannot be read. */
static int read_section(const char *path, const char *section, list *l)
{
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    char *line = NULL;
    size_t cap = 0;
    int in = 0;
    while (getline(&line, &cap, f) >= 0) {
        line[strcspn(line, "\r\n")] = 0;
        size_t n = strlen(line);
        if (!n) continue;
        if (line[0] == '[' && line[n - 1] == ']') { in = n - 2 == strlen(section) && !strncasecmp(line + 1, section, n - 2); continue; }
        if (!in) continue;
        decode(line);
        list_add(l, line);
    }
    free(line);
    fclose(f);
    return 1;
}

/* the value of key in entries "key=value", or NULL */
static const char *entry_val(list *l, const char *key)
{
    size_t k = strlen(key);
    for (int i = 0; i < l->n; i++) if (!strncasecmp(l->v[i], key, k) && l->v[i][k] == '=') return l->v[i] + k + 1;
    return NULL;
}

/* ---- PROFILES_DIR from the registry stand-in ---- */
typedef int (*get_entry_fn)(const char *root, const char *path, const char *item);

static char *profiles_dir(void)
{
    static get_entry_fn get;
    if (!get) {
        Dl_info info;
        char lib[PATH_MAX];
        if (!dladdr((void *)profiles_dir, &info) || !info.dli_fname) return NULL;
        snprintf(lib, sizeof lib, "%s", info.dli_fname);
        char *dir = dirname(lib), path[PATH_MAX];
        snprintf(path, sizeof path, "%s/libMOTIVEDE.so", dir);
        void *h = dlopen(path, RTLD_NOW | RTLD_LOCAL);
        if (!h || !(get = (get_entry_fn)dlsym(h, "mdl_GetRegistryEntry"))) return NULL;
    }
    uint32_t p = (uint32_t)get("HKLM", "Software\\Microsoft\\Windows\\CurrentVersion\\Installer", "PROFILES_DIR");
    NativeEntity *e = (NativeEntity *)(uintptr_t)p;
    if (!e || e->isInteresting || !e->attributes) return NULL;
    for (uint32_t *a = (uint32_t *)(uintptr_t)e->attributes; *a; a++) {
        MotEntityAttr *at = (MotEntityAttr *)(uintptr_t)*a;
        if (at->name && !strcasecmp(at->name, "value") && at->value && *at->value) return fix(at->value);
    }
    return NULL;
}

/* the folder of a profile given by name or folder, malloc'd; NULL when PROFILES_DIR is not set */
static char *profile_dir(const char *nameOrDir)
{
    if (!nameOrDir) nameOrDir = "";
    if (strpbrk(nameOrDir, "\\/")) return fix(nameOrDir);
    char *root = profiles_dir(), *d;
    if (!root) return NULL;
    if (asprintf(&d, "%s/%s", root, nameOrDir) < 0) abort();
    free(root);
    return d;
}

static int mkdirs(const char *dir)
{
    char *s = strdup(dir);
    if (!s) abort();
    for (char *p = s + 1; *p; p++)
        if (*p == '/') { *p = 0; mkdir(s, 0777); *p = '/'; }
    int ok = mkdir(s, 0777) == 0 || errno == EEXIST;
    free(s);
    return ok;
}

static int copy_file(const char *src, const char *dst)
{
    FILE *in = fopen(src, "rb"), *out = in ? fopen(dst, "wb") : NULL;
    char buf[65536];
    size_t n;
    int ok = in && out;
    while (ok && (n = fread(buf, 1, sizeof buf, in)) > 0) ok = fwrite(buf, 1, n, out) == n;
    if (in && ferror(in)) ok = 0;
    if (in) fclose(in);
    if (out && fclose(out) != 0) ok = 0;
    /* as CopyFile, the copy keeps its source's last-write time */
    struct stat st;
    if (ok && stat(src, &st) == 0) {
        struct timespec t[2] = { st.st_atim, st.st_mtim };
        ok = utimensat(AT_FDCWD, dst, t, 0) == 0;
    }
    return ok;
}

/* "<size> <mtime>" of a file, or "missing" */
static void stamp(const char *path, char *out, size_t n)
{
    struct stat st;
    char *p = fix(path);
    if (stat(p, &st) == 0) snprintf(out, n, "%lld %lld", (long long)st.st_size, (long long)st.st_mtime);
    else snprintf(out, n, "missing");
    free(p);
}

EXPORT int mkt_GenProfile(const char *mapname, const char *mapuuid, const char *refManifest, int showStatus, int a)
{
    (void)showStatus; (void)a;
    ent *e = ent_new("GenerateProfile");
    list info = { 0 }, files = { 0 };
    char *manifest = fix(refManifest), *dir = NULL, *pmf = NULL;
    const char *name;
    FILE *f = NULL;
    if (!refManifest || !read_section(manifest, "ProfileInfo", &info) || !read_section(manifest, "Files", &files))
        ent_flag(e, "MANIFEST_NOT_FOUND");
    else if (!(name = entry_val(&info, "name")) || !*name)
        ent_flag(e, "NO_PROFILE_NAME");
    else if (!(dir = profile_dir(name)))
        ent_flag(e, "PROFILES_DIR_NOT_SET");
    else {
        char files_dir[PATH_MAX];
        snprintf(files_dir, sizeof files_dir, "%s/files", dir);
        if (asprintf(&pmf, "%s/kt.pmf", dir) < 0) abort();
        if (!mkdirs(files_dir) || !(f = fopen(pmf, "w"))) ent_flag(e, "Cannot write the profile");
        else {
            time_t now = time(NULL);
            char date[32];
            strftime(date, sizeof date, "%m/%d/%Y %H:%M:%S", localtime(&now));
            fputs("[ProfileInfo]\n", f);
            for (int i = 0; i < info.n; i++) { put_encoded(f, info.v[i]); fputc('\n', f); }
            fputs("mapName=", f); put_encoded(f, mapname); fputc('\n', f);
            fputs("mapUUID=", f); put_encoded(f, mapuuid); fputc('\n', f);
            fprintf(f, "profileDate=%s\n[Files]\n", date);
            int ok = 1;
            for (int i = 0; i < files.n; i++) {
                char st[64], copy[PATH_MAX + 16];
                stamp(files.v[i], st, sizeof st);
                put_encoded(f, files.v[i]);
                fprintf(f, "=%s\n", st);
                snprintf(copy, sizeof copy, "%s/%d", files_dir, i);
                char *src = fix(files.v[i]);
                if (strcmp(st, "missing")) ok &= copy_file(src, copy);
                free(src);
            }
            if (fclose(f) != 0 || !ok) ent_flag(e, "Cannot write the profile");
            ent_attr(e, "profileName", name);
            ent_attr(e, "profileDir", dir);
            ent_attrf(e, "files", "%d", files.n);
        }
    }
    list_free(&info); list_free(&files);
    free(manifest); free(dir); free(pmf);
    return ent_done(e);
}

/* Compares the profile in dir with the machine into e: a File {path, profiled, current} for each
 * file that changed; the number of differences, or -1 when there is no profile. */
static int compare(ent *e, const char *dir)
{
    char pmf[PATH_MAX];
    list files = { 0 };
    snprintf(pmf, sizeof pmf, "%s/kt.pmf", dir);
    if (!read_section(pmf, "Files", &files)) return -1;
    int diff = 0;
    for (int i = 0; i < files.n; i++) {
        char *eq = strrchr(files.v[i], '='), now[64];
        if (!eq) continue;
        *eq = 0;
        stamp(files.v[i], now, sizeof now);
        if (!strcmp(now, eq + 1)) continue;
        ent *c = ent_add(e, "File");
        ent_attr(c, "path", files.v[i]);
        ent_attr(c, "profiled", eq + 1);
        ent_attr(c, "current", now);
        diff++;
    }
    list_free(&files);
    return diff;
}

static int check(const char *nameOrDir)
{
    ent *e = ent_new("CheckProfile");
    char *dir = profile_dir(nameOrDir);
    int diff = dir ? compare(e, dir) : -1;
    ent_attr(e, "profileDir", dir);
    if (!dir) ent_flag(e, "PROFILES_DIR_NOT_SET");
    else if (diff < 0) ent_flag(e, "PROFILE_NOT_FOUND");
    else if (diff) ent_flag(e, "differences found");
    free(dir);
    return ent_done(e);
}

EXPORT int mkt_CheckProfile(const char *profileName, int showStatus) { (void)showStatus; return check(profileName); }

/* the folder given, e.g. where ProfilerApi extracted a map's kt.pmf */
EXPORT int mkt_CompareProfile(const char *profileDir, int showStatus)
{
    (void)showStatus;
    char *d = fix(profileDir);
    int r = check(*d ? d : ".");
    free(d);
    return r;
}

/* every folder of PROFILES_DIR holding a kt.pmf: a Profile {name} each, with its differences */
EXPORT int mkt_CheckAllProfiles(int showStatus)
{
    (void)showStatus;
    ent *e = ent_new("CheckAllProfiles");
    char *root = profiles_dir();
    DIR *d = root ? opendir(root) : NULL;
    struct dirent *de;
    int changed = 0;
    while (d && (de = readdir(d))) {
        char dir[PATH_MAX], pmf[PATH_MAX + 8];
        struct stat st;
        if (de->d_name[0] == '.') continue;
        snprintf(dir, sizeof dir, "%s/%s", root, de->d_name);
        snprintf(pmf, sizeof pmf, "%s/kt.pmf", dir);
        if (stat(pmf, &st) != 0) continue;
        ent *c = ent_add(e, "Profile");
        ent_attr(c, "name", de->d_name);
        int diff = compare(c, dir);
        if (diff > 0) { ent_flag(c, "differences found"); changed++; }
    }
    if (d) closedir(d);
    if (!root) ent_flag(e, "PROFILES_DIR_NOT_SET");
    else if (changed) ent_flag(e, "differences found");
    free(root);
    return ent_done(e);
}

/* puts the profiled files back: the copies over the files, a file profiled as missing deleted */
static int restore(const char *nameOrDir)
{
    ent *e = ent_new("RestoreProfile");
    char *dir = profile_dir(nameOrDir), pmf[PATH_MAX];
    list files = { 0 };
    if (dir) snprintf(pmf, sizeof pmf, "%s/kt.pmf", dir);
    if (!dir) ent_flag(e, "PROFILES_DIR_NOT_SET");
    else if (!read_section(pmf, "Files", &files)) ent_flag(e, "PROFILE_NOT_FOUND");
    else {
        int restored = 0;
        for (int i = 0; i < files.n; i++) {
            char *eq = strrchr(files.v[i], '='), copy[PATH_MAX];
            if (!eq) continue;
            *eq = 0;
            char *path = fix(files.v[i]);
            snprintf(copy, sizeof copy, "%s/files/%d", dir, i);
            int ok = !strcmp(eq + 1, "missing") ? (unlink(path) == 0 || errno == ENOENT) : copy_file(copy, path);
            if (!ok) { ent *c = ent_add(e, "File"); ent_attr(c, "path", files.v[i]); ent_flag(c, "Restore failed"); }
            else restored++;
            free(path);
        }
        ent_attrf(e, "restored", "%d", restored);
        if (restored < files.n) ent_flag(e, "Restore failed");
    }
    list_free(&files);
    free(dir);
    return ent_done(e);
}

EXPORT int mkt_RestoreProfile(const char *profileName, int showStatus) { (void)showStatus; return restore(profileName); }
EXPORT int mkt_RollbackProfile(const char *profileDir, int showStatus) { (void)showStatus; return restore(profileDir); }

static int rm_one(const char *p, const struct stat *st, int flag, struct FTW *f) { (void)st; (void)flag; (void)f; return remove(p); }

EXPORT int mkt_DeleteProfile(const char *profileName, int showStatus)
{
    (void)showStatus;
    ent *e = ent_new("DeleteProfile");
    char *dir = profile_dir(profileName);
    struct stat st;
    ent_attr(e, "profileDir", dir);
    if (!dir || !*profileName || stat(dir, &st) != 0 || !S_ISDIR(st.st_mode)) ent_flag(e, "Directory does not exist");
    else if (nftw(dir, rm_one, 16, FTW_DEPTH | FTW_PHYS) != 0) ent_flag(e, "Delete operation failed");
    free(dir);
    return ent_done(e);
}
