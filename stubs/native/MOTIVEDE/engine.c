/* Stands in for motivede.dll's engine entries (WinMapApi): start/stop of the engine, status
 * messages to the host, cancel, attribute-string compare, freeing results.
 * Nothing of this stand-in runs in the background, so a cancel has nothing to stop.
 * The host is the process reading stdout: status lines go there as "\x1e" "100: <text>\n",
 * the protocol of MapApi.sendStatus. Strings arrive as UTF-8 (CharSet.Ansi); bools as 4-byte BOOL. */
#define _GNU_SOURCE
#include "native.h"
#include <ctype.h>
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

static int messages;

static void put_all(const char *s, size_t n)
{
    while (n > 0) { ssize_t w = write(1, s, n); if (w < 0 && errno == EINTR) continue; if (w <= 0) return; s += w; n -= w; }
}

/* One status record on stdout, unbuffered, so it keeps its place among the managed writes. */
static void status(const char *code, const char *text)
{
    char *line;
    int n = asprintf(&line, "\x1e%s: %s\n", code, text ? text : "");
    if (n < 0) return;
    put_all(line, n);
    free(line);
}

EXPORT void mdl_enableMessages(int state) { messages = state != 0; }

EXPORT void mdl_CancelRequest(void) {}

EXPORT void mdl_sendUpdate(const char *s) { if (messages) status("100", s); }

/* Creates the directory and its parents; 0 when it exists afterwards. */
static int make_dirs(const char *path)
{
    char *p = strdup(path);
    if (!p) return -1;
    for (char *q = p + 1; *q; q++)
        if (*q == '/') { *q = 0; mkdir(p, 0777); *q = '/'; }
    mkdir(p, 0777);
    struct stat st;
    int r = stat(p, &st) == 0 && S_ISDIR(st.st_mode) ? 0 : -1;
    free(p);
    return r;
}

/* localHost, metaframe id, subframe id, progress on/off, the work directory (and its length),
 * the map runner's registry key (and its length), map runner mode. Non-zero when started. */
EXPORT int mdl_StartEngine(const char *host, const char *mfid, int subid, int progress,
                           const char *path, int pathlen, const char *regpath, int regpathlen, int mrun)
{
    (void)host; (void)mfid; (void)subid; (void)pathlen; (void)regpath; (void)regpathlen; (void)mrun;
    if (path && *path && make_dirs(path) != 0) {
        status("500", "Engine: cannot use the work directory");
        return 0;
    }
    messages = progress != 0;
    return 1;
}

/* The results file is complete: the engine is done with this subframe. */
EXPORT void mdl_StopEngine(const char *outFile)
{
    (void)outFile;
    messages = 0;
}

/* Compares two Windows attribute strings ("RHSA", "A", "D R"...) as sets of letters, in any order
 * and case; 'N' (normal) and anything not a letter add nothing. 0 = the same. */
unsigned mot_attr_set(const char *s)
{
    unsigned m = 0;
    for (; s && *s; s++)
        if (isalpha((unsigned char)*s) && toupper((unsigned char)*s) != 'N') m |= 1u << (toupper((unsigned char)*s) - 'A');
    return m;
}

EXPORT int mdl_FileAttribCmp(const char *a, const char *b) { return mot_attr_set(a) != mot_attr_set(b); }

/* Frees a result tree (apiSet names the DLL that made it; this one frees its own). */
EXPORT void mdl_FreeEntity(int ptr, const char *apiSet) { (void)apiSet; low_free_tree(ptr); }
