/* Stands in for the kernel32.dll entries the code calls (WinMapApi, MapUtil, SystemApi, FileApi):
 * current directory, short path names, temporary directory and file names, environment variables,
 * the Windows folder, done on the real Linux process. Strings are UTF-8 (CharSet.Ansi); out buffers
 * follow the Windows rule: the length copied, or the size needed (with the NUL) when the buffer is
 * too small, 0 on failure. */
#define _GNU_SOURCE
#include "native.h"
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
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
