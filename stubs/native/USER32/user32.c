/* Stands in for the user32.dll window entries WndContextApi calls (EnumWindows, EnumChildWindows,
 * GetWindowText, GetWindowTextLength, GetClassName, IsWindowVisible, GetParent,
 * GetWindowThreadProcessId): these machines have no Windows desktop, so the desktop is the data file
 * $DE_WINDOWS_DATA names (format in sample.tsv beside this file), read afresh on every call. Its
 * window lines are the windows, top-level ones in the order EnumWindows gives them; its process lines
 * are read by the KERNEL32 stand-in (toolhelp.c). Without a readable file there are no windows.
 * Strings are UTF-8 (CharSet.Auto is Ansi off Windows); out buffers follow the Windows rule: at most
 * n - 1 chars and a NUL, the length copied returned. */
#define _GNU_SOURCE
#include "native.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int hwnd, parent, pid, visible; char *cls, *text; } window;
typedef struct { char *buf; window *w; int n; } desktop;

/* Reads the window lines of the data file into d; bad lines are reported on stderr and skipped. */
static void load(desktop *d)
{
    memset(d, 0, sizeof *d);
    const char *path = getenv("DE_WINDOWS_DATA");
    FILE *f = path && *path ? fopen(path, "r") : NULL;
    if (!f) return;
    size_t cap = 0;
    if (getdelim(&d->buf, &cap, '\0', f) < 0) { fclose(f); return; }
    fclose(f);
    int lineno = 0;
    for (char *rest = d->buf, *line; (line = strsep(&rest, "\n")) != NULL;) {
        lineno++;
        line[strcspn(line, "\r")] = 0;
        if (strncmp(line, "window\t", 7) != 0) continue;
        char *fl[7], *p = line;
        int k = 0;
        while (p && k < 7) fl[k++] = strsep(&p, "\t");
        if (k < 6 || atoi(fl[1]) == 0) { fprintf(stderr, "%s:%d: bad window line\n", path, lineno); continue; }
        if (!(d->n & (d->n - 1))) { d->w = realloc(d->w, (d->n ? 2 * d->n : 1) * sizeof *d->w); if (!d->w) abort(); }
        window *w = &d->w[d->n++];
        w->hwnd = atoi(fl[1]);
        w->parent = atoi(fl[2]);
        w->pid = atoi(fl[3]);
        w->visible = atoi(fl[4]);
        w->cls = fl[5];
        w->text = k > 6 ? fl[6] : "";
    }
}

static void unload(desktop *d) { free(d->buf); free(d->w); }

static window *find(desktop *d, int hwnd)
{
    for (int i = 0; hwnd && i < d->n; i++) if (d->w[i].hwnd == hwnd) return &d->w[i];
    return NULL;
}

/* copies s into buf of n chars, cut to n - 1 */
static int out_cut(char *buf, int n, const char *s)
{
    if (!buf || n <= 0) return 0;
    int len = (int)strlen(s);
    if (len > n - 1) len = n - 1;
    memcpy(buf, s, len);
    buf[len] = 0;
    return len;
}

typedef int (*enum_proc)(int hwnd, int lparam);

EXPORT int EnumWindows(enum_proc proc, int lparam)
{
    desktop d;
    load(&d);
    int go = 1;
    for (int i = 0; proc && go && i < d.n; i++)
        if (d.w[i].parent == 0) go = proc(d.w[i].hwnd, lparam);
    unload(&d);
    return 1;
}

/* the children of hwnd and theirs, depth first; 0 when proc stopped the walk */
static int children(desktop *d, int hwnd, enum_proc proc, int lparam)
{
    for (int i = 0; i < d->n; i++)
        if (d->w[i].parent == hwnd && d->w[i].hwnd != hwnd)
            if (!proc(d->w[i].hwnd, lparam) || !children(d, d->w[i].hwnd, proc, lparam)) return 0;
    return 1;
}

EXPORT int EnumChildWindows(int hwnd, enum_proc proc, int lparam)
{
    desktop d;
    load(&d);
    if (proc && find(&d, hwnd)) children(&d, hwnd, proc, lparam);
    unload(&d);
    return 1;
}

/* one of the window's fields: 1 parent, 2 visible, 3 pid; 0 for an unknown window */
static int field(int hwnd, int which)
{
    desktop d;
    load(&d);
    window *w = find(&d, hwnd);
    int v = !w ? 0 : which == 1 ? w->parent : which == 2 ? w->visible != 0 : w->pid;
    unload(&d);
    return v;
}

EXPORT int GetParent(int hwnd) { return field(hwnd, 1); }
EXPORT int IsWindowVisible(int hwnd) { return field(hwnd, 2); }

/* the process id into *pid; returns the thread id (here the process's main thread: the pid), 0 for an unknown window */
EXPORT int GetWindowThreadProcessId(int hwnd, int *pid)
{
    int p = field(hwnd, 3);
    if (pid) *pid = p;
    return p;
}

/* text (which 0) or class name (1) of the window into buf */
static int text(int hwnd, int which, char *buf, int n)
{
    desktop d;
    load(&d);
    window *w = find(&d, hwnd);
    int len = out_cut(buf, n, w ? (which ? w->cls : w->text) : "");
    unload(&d);
    return len;
}

EXPORT int GetWindowText(int hwnd, char *buf, int n) { return text(hwnd, 0, buf, n); }
EXPORT int GetClassName(int hwnd, char *buf, int n) { return text(hwnd, 1, buf, n); }

EXPORT int GetWindowTextLength(int hwnd)
{
    desktop d;
    load(&d);
    window *w = find(&d, hwnd);
    int len = w ? (int)strlen(w->text) : 0;
    unload(&d);
    return len;
}
