/* Stands in for motivede.dll's browser entries (BrowserApi: mul_StartBrowser, mul_ShowUrl,
 * mul_StopBrowser) and the Peltevik page of WinMapApi (mul_ShowPeltevikURL): no browser is opened; each
 * request is recorded as one line appended to the file
 * $DE_BROWSER_LOG names, else browser.log in the current directory (the work directory of a run).
 * Lines, fields separated by tabs:
 *   StartBrowser  <handle>  <url>  [<x>  <y>  <width>  <height>, when the size and place were given]
 *   ShowUrl       <url>
 *   ShowPeltevikURL  <page>
 *   StopBrowser   <handle>  <"stopped", or "unknown" for a handle not started (or already stopped)>
 * Handles are 1, 2, ... in the order the browsers were started in this process. */
#include "native.h"
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>

#define BROWSERS 256
static int started, stopped[BROWSERS + 1];
static pthread_mutex_t browser_lock = PTHREAD_MUTEX_INITIALIZER;

/* appends one line; 0 when the file cannot be written */
static int record(const char *fmt, ...) __attribute__((format(printf, 1, 2)));
static int record(const char *fmt, ...)
{
    const char *path = getenv("DE_BROWSER_LOG");
    FILE *f = fopen(path && *path ? path : "browser.log", "a");
    if (!f) return 0;
    va_list ap;
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    return fclose(f) == 0;
}

/* the new browser's handle, 0 on failure */
EXPORT int mul_StartBrowser(const char *url, int useSizePos, int x, int y, int w, int h)
{
    pthread_mutex_lock(&browser_lock);
    int id = started < BROWSERS ? ++started : 0;
    int ok = id && (useSizePos ? record("StartBrowser\t%d\t%s\t%d\t%d\t%d\t%d\n", id, url ? url : "", x, y, w, h)
                               : record("StartBrowser\t%d\t%s\n", id, url ? url : ""));
    pthread_mutex_unlock(&browser_lock);
    return ok ? id : 0;
}

EXPORT int mul_ShowUrl(const char *url)
{
    pthread_mutex_lock(&browser_lock);
    int ok = record("ShowUrl\t%s\n", url ? url : "");
    pthread_mutex_unlock(&browser_lock);
    return ok;
}

EXPORT int mul_ShowPeltevikURL(const char *page)
{
    pthread_mutex_lock(&browser_lock);
    int ok = record("ShowPeltevikURL\t%s\n", page ? page : "");
    pthread_mutex_unlock(&browser_lock);
    return ok;
}

/* non-zero when a started browser was stopped */
EXPORT int mul_StopBrowser(int hWnd)
{
    pthread_mutex_lock(&browser_lock);
    int known = hWnd > 0 && hWnd <= started && !stopped[hWnd];
    if (known) stopped[hWnd] = 1;
    record("StopBrowser\t%d\t%s\n", hWnd, known ? "stopped" : "unknown");
    pthread_mutex_unlock(&browser_lock);
    return known;
}
