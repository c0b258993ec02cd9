/* Stands in for the kernel32.dll process-snapshot entries WndContextApi calls (CreateToolhelp32Snapshot,
 * Process32First, Process32Next, CloseHandle on the snapshot): the processes are the process lines of
 * the desktop data file the USER32 stand-in reads, $DE_WINDOWS_DATA (format in ../USER32/sample.tsv),
 * read when the snapshot is taken. Without a readable file a snapshot holds no processes.
 * Process32First/Next fill WndContextApi's PROCESSENTRY32Helper: nine 4-byte fields, then
 * szExeFile[260] (UTF-8, as CharSet.Auto is Ansi off Windows). */
#define _GNU_SOURCE
#include "native.h"
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct {
    int32_t dwSize, cntUsage, th32ProcessID, th32DefaultHeapID, th32ModuleID, cntThreads,
        th32ParentProcessID, pcPriClassBase, dwFlags;
    char szExeFile[260];
} process_entry;

#define SNAPSHOTS 64
#define SNAPSHOT_BASE 0x5000 /* handles SNAPSHOT_BASE + 1 .. : apart from FindFirstFile's 1..64 */
typedef struct { int used, n, next; int *pid; char **exe; } snapshot;
static snapshot snaps[SNAPSHOTS];
static pthread_mutex_t snap_lock = PTHREAD_MUTEX_INITIALIZER;

static void snap_free(snapshot *s)
{
    for (int i = 0; i < s->n; i++) free(s->exe[i]);
    free(s->pid);
    free(s->exe);
    memset(s, 0, sizeof *s);
}

/* the process lines of the data file into s */
static void snap_load(snapshot *s)
{
    const char *path = getenv("DE_WINDOWS_DATA");
    FILE *f = path && *path ? fopen(path, "r") : NULL;
    char *line = NULL;
    size_t cap = 0;
    while (f && getline(&line, &cap, f) >= 0) {
        line[strcspn(line, "\r\n")] = 0;
        if (strncmp(line, "process\t", 8) != 0) continue;
        char *p = line + 8, *pid = strsep(&p, "\t");
        if (!p || atoi(pid) == 0) { fprintf(stderr, "%s: bad process line\n", path); continue; }
        if (!(s->n & (s->n - 1))) {
            int c = s->n ? 2 * s->n : 1;
            s->pid = realloc(s->pid, c * sizeof *s->pid);
            s->exe = realloc(s->exe, c * sizeof *s->exe);
            if (!s->pid || !s->exe) abort();
        }
        s->pid[s->n] = atoi(pid);
        if (!(s->exe[s->n] = strdup(p))) abort();
        s->n++;
    }
    free(line);
    if (f) fclose(f);
}

/* A snapshot handle, or -1 (INVALID_HANDLE_VALUE) when the flags ask for no processes (TH32CS_SNAPPROCESS 2)
 * or all handles are taken. */
EXPORT int CreateToolhelp32Snapshot(int flags, int pid)
{
    (void)pid;
    if (!(flags & 2)) return -1;
    int h = -1;
    pthread_mutex_lock(&snap_lock);
    for (int i = 0; h < 0 && i < SNAPSHOTS; i++)
        if (!snaps[i].used) { h = i; snaps[i].used = 1; }
    pthread_mutex_unlock(&snap_lock);
    if (h < 0) return -1;
    snap_load(&snaps[h]);
    return SNAPSHOT_BASE + 1 + h;
}

static snapshot *snap_get(int h)
{
    h -= SNAPSHOT_BASE + 1;
    return h >= 0 && h < SNAPSHOTS && snaps[h].used ? &snaps[h] : NULL;
}

/* the snapshot's next process into e; 0 past the last */
static int snap_next(int h, process_entry *e)
{
    snapshot *s = snap_get(h);
    if (!s || !e || s->next >= s->n) return 0;
    int32_t size = e->dwSize;
    memset(e, 0, sizeof *e);
    e->dwSize = size;
    e->cntUsage = 1;
    e->th32ProcessID = s->pid[s->next];
    e->cntThreads = 1;
    snprintf(e->szExeFile, sizeof e->szExeFile, "%s", s->exe[s->next]);
    s->next++;
    return 1;
}

EXPORT int Process32First(int h, process_entry *e)
{
    snapshot *s = snap_get(h);
    if (s) s->next = 0;
    return snap_next(h, e);
}

EXPORT int Process32Next(int h, process_entry *e) { return snap_next(h, e); }

/* Closes a snapshot handle; 0 for any other handle (this stand-in makes no others). */
EXPORT int CloseHandle(int h)
{
    snapshot *s = snap_get(h);
    if (!s) return 0;
    pthread_mutex_lock(&snap_lock);
    snap_free(s);
    pthread_mutex_unlock(&snap_lock);
    return 1;
}
