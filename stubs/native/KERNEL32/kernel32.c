/* Stands in for the kernel32.dll entries the code calls (WinMapApi, MapUtil, SystemApi, FileApi):
 * current directory, short path names, temporary directory and file names, environment variables,
 * the Windows folder, finding files (FindFirstFile / FindNextFile), done on the real Linux process. Strings are UTF-8 (CharSet.Ansi); out buffers
 * follow the Windows rule: the length copied, or the size needed (with the NUL) when the buffer is
 * too small, 0 on failure. */
#define _GNU_SOURCE
#include "native.h"
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <fnmatch.h>
#include <pthread.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/xattr.h>
#include <time.h>
#include <unistd.h>

EXPORT int GetCurrentDirectory(int len, char *buf)
{
    char cwd[PATH_MAX];
    return getcwd(cwd, sizeof cwd) ? out_str(buf, len, cwd) : 0;
}

EXPORT int SetCurrentDirectory(const char *path) { return path && chdir(path) == 0; }

/* Linux has no 8.3 names: the short name of an existing path is the path itself. */
EXPORT int GetShortPathName(const char *path, char *buf, int len)
{
    struct stat st;
    return path && stat(path, &st) == 0 ? out_str(buf, len, path) : 0;
}

/* The directory for temporary files, with its trailing separator: $TMPDIR, else /tmp/
 * (the same as .NET's Path.GetTempPath). */
EXPORT int GetTempPath(int len, char *buf)
{
    const char *t = getenv("TMPDIR");
    char dir[PATH_MAX];
    if (!t || !*t) t = "/tmp";
    snprintf(dir, sizeof dir, "%s%s", t, t[strlen(t) - 1] == '/' ? "" : "/");
    return out_str(buf, len, dir);
}

/* <dir>/<first 3 chars of prefix><hex number>.TMP into buf (MAX_PATH). With a non-zero number the
 * name is only made (its low 16 bits), as on Windows; with 0 a free number is found and the file
 * created empty. Returns the number used, 0 on failure. */
EXPORT int GetTempFileName(const char *dir, const char *prefix, int unique, char *buf)
{
    char name[PATH_MAX];
    if (!dir || !buf) return 0;
    const char *sep = *dir && dir[strlen(dir) - 1] == '/' ? "" : "/";
    unsigned u = (unsigned)unique & 0xFFFF;
    if (unique != 0) {
        snprintf(name, sizeof name, "%s%s%.3s%X.TMP", dir, sep, prefix ? prefix : "", u);
        return out_str(buf, 260, name) < 260 ? (int)u : 0;
    }
    u = (unsigned)(time(NULL) ^ getpid()) & 0xFFFF;
    for (int i = 0; i < 0x10000; i++, u = (u + 1) & 0xFFFF) {
        if (u == 0) continue;
        snprintf(name, sizeof name, "%s%s%.3s%X.TMP", dir, sep, prefix ? prefix : "", u);
        if (strlen(name) >= 260) return 0;
        int fd = open(name, O_CREAT | O_EXCL | O_WRONLY, 0666);
        if (fd >= 0) { close(fd); out_str(buf, 260, name); return (int)u; }
        if (errno != EEXIST) return 0;
    }
    return 0;
}

EXPORT int GetEnvironmentVariable(const char *name, char *buf, int len)
{
    const char *v = name ? getenv(name) : NULL;
    return v ? out_str(buf, len, v) : 0;
}

/* The Windows folder: the one mul_GetDirPath gives DIRID 10 ($DE_DIRID_10, else /etc). */
EXPORT int GetWindowsDirectory(char *buf, int len)
{
    const char *d = getenv("DE_DIRID_10");
    return out_str(buf, len, d && *d ? d : "/etc");
}

/* ---- FindFirstFile / FindNextFile: "dir\mask" (a drive and '\' as in MOTIVEDE's file.c, the
 * mask in any case, "*.*" = all) into WIN32_FIND_DATAA (FileApi's helper: eleven 4-byte fields,
 * then cFileName[260] and cAlternateFileName[14]). The handle is a small number; a search ends,
 * and its handle is freed, when FindNextFile finds no more (there is no FindClose caller). ---- */
typedef struct {
    int32_t attrs, ctime_lo, ctime_hi, atime_lo, atime_hi, mtime_lo, mtime_hi, size_hi, size_lo, res0, res1;
    char name[260], alt[14];
} find_data;

#define SEARCHES 64
static struct { DIR *d; char *dir, *mask; } search[SEARCHES];
static pthread_mutex_t search_lock = PTHREAD_MUTEX_INITIALIZER;

static void filetime(const struct timespec *t, int32_t *lo, int32_t *hi)
{
    uint64_t ft = ((uint64_t)t->tv_sec + 11644473600ULL) * 10000000ULL + (uint64_t)t->tv_nsec / 100;
    *lo = (int32_t)(uint32_t)ft;
    *hi = (int32_t)(uint32_t)(ft >> 32);
}

/* The attribute bits: READONLY 1 (owner may not write), HIDDEN 2 (dot name), DIRECTORY 0x10,
 * ARCHIVE 0x20 (files), as file.c gives their letters, with its kept letters (xattr user.de.attributes). */
static int32_t attr_bits(const char *path, const char *name, const struct stat *st)
{
    char x[16] = "";
    ssize_t k = getxattr(path, "user.de.attributes", x, sizeof x - 1);
    int32_t a = 0;
    if (k >= 0) x[k] = 0;
    if (!(st->st_mode & S_IWUSR)) a |= 0x1;
    if ((name[0] == '.' && strcmp(name, ".") && strcmp(name, "..")) || strchr(x, 'H')) a |= 0x2;
    if (strchr(x, 'S')) a |= 0x4;
    if (S_ISDIR(st->st_mode)) a |= 0x10;
    if (k >= 0 ? strchr(x, 'A') != NULL : !S_ISDIR(st->st_mode)) a |= 0x20;
    return a ? a : 0x80;
}

/* The next entry of search h matching its mask into fd; 0 at the end. */
static int find_next(int h, find_data *fd)
{
    struct dirent *de;
    while ((de = readdir(search[h].d))) {
        const char *m = search[h].mask;
        if (strcmp(m, "*.*") && strcmp(m, "*") && fnmatch(m, de->d_name, FNM_CASEFOLD) != 0) continue;
        char *p;
        struct stat st;
        if (asprintf(&p, "%s/%s", search[h].dir, de->d_name) < 0) continue;
        int ok = stat(p, &st) == 0;
        if (ok && fd) {
            memset(fd, 0, sizeof *fd);
            fd->attrs = attr_bits(p, de->d_name, &st);
            filetime(&st.st_ctim, &fd->ctime_lo, &fd->ctime_hi);
            filetime(&st.st_atim, &fd->atime_lo, &fd->atime_hi);
            filetime(&st.st_mtim, &fd->mtime_lo, &fd->mtime_hi);
            uint64_t size = S_ISDIR(st.st_mode) ? 0 : (uint64_t)st.st_size;
            fd->size_hi = (int32_t)(uint32_t)(size >> 32);
            fd->size_lo = (int32_t)(uint32_t)size;
            snprintf(fd->name, sizeof fd->name, "%s", de->d_name);
        }
        free(p);
        if (ok) return 1;
    }
    return 0;
}

static void find_end(int h)
{
    closedir(search[h].d);
    free(search[h].dir);
    free(search[h].mask);
    search[h].d = NULL;
}

/* The search handle (1..64) with the first match in fd; -1 (INVALID_HANDLE_VALUE) when nothing matches. */
EXPORT int FindFirstFile(const char *pattern, find_data *fd)
{
    const char *p = pattern ? pattern : "";
    if (isalpha((unsigned char)p[0]) && p[1] == ':') p += 2;
    char *s = strdup(p), *slash;
    for (char *q = s; *q; q++) if (*q == '\\') *q = '/';
    slash = strrchr(s, '/');
    char *dir = slash ? (slash == s ? strdup("/") : strndup(s, slash - s)) : strdup(".");
    char *mask = strdup(slash ? slash + 1 : s);
    free(s);
    DIR *d = *mask ? opendir(dir) : NULL;
    int h = -1;
    pthread_mutex_lock(&search_lock);
    for (int i = 1; d && h < 0 && i < SEARCHES; i++)
        if (!search[i].d) { h = i; search[i].d = d; search[i].dir = dir; search[i].mask = mask; }
    pthread_mutex_unlock(&search_lock);
    if (h < 0) {
        if (d) closedir(d);
        free(dir); free(mask);
    } else if (!find_next(h, fd)) {
        find_end(h);
        h = -1;
    }
    return h;
}

/* Non-zero with the next match in fd; 0 at the end (the search is then over). */
EXPORT int FindNextFile(int h, find_data *fd)
{
    if (h <= 0 || h >= SEARCHES || !search[h].d) return 0;
    if (find_next(h, fd)) return 1;
    pthread_mutex_lock(&search_lock);
    find_end(h);
    pthread_mutex_unlock(&search_lock);
    return 0;
}
