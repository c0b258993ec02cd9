/* Stand-in support for the native libraries: builds the result trees that motivede.dll returned as
 * NativeEntity pointers. The C# side (MotEntity.Create) reads them through 32-bit int pointers, so
 * each finished tree is copied into its own mapping below 2 GiB (MAP_32BIT on x86-64, otherwise a
 * hint address with MAP_FIXED_NOREPLACE, stepping on until a free range is found). The last
 * RING trees stay mapped; older ones (and any passed to mdl_FreeEntity) are unmapped. */
#define _GNU_SOURCE
#include "native.h"
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <unistd.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif
#define LOW_START 0x10000000UL
#define LOW_END 0x80000000UL
#define STEP 0x100000UL
#define RING 32

struct ent {
    char *name, *reason;
    int nattr, cattr, nkid, ckid;
    char **attr; /* name, value pairs */
    ent **kid;
};

static void *xalloc(size_t n) { void *p = calloc(1, n); if (!p) abort(); return p; }
static char *xdup(const char *s) { char *p = strdup(s ? s : ""); if (!p) abort(); return p; }

ent *ent_new(const char *name) { ent *e = xalloc(sizeof *e); e->name = xdup(name); return e; }

ent *ent_add(ent *p, const char *name)
{
    if (p->nkid == p->ckid) { p->ckid = p->ckid ? 2 * p->ckid : 8; p->kid = realloc(p->kid, p->ckid * sizeof *p->kid); if (!p->kid) abort(); }
    return p->kid[p->nkid++] = ent_new(name);
}

void ent_attr(ent *e, const char *name, const char *value)
{
    if (e->nattr == e->cattr) { e->cattr = e->cattr ? 2 * e->cattr : 8; e->attr = realloc(e->attr, 2 * e->cattr * sizeof *e->attr); if (!e->attr) abort(); }
    e->attr[2 * e->nattr] = xdup(name);
    e->attr[2 * e->nattr + 1] = xdup(value);
    e->nattr++;
}

void ent_attrf(ent *e, const char *name, const char *fmt, ...)
{
    char *s; va_list ap;
    va_start(ap, fmt);
    if (vasprintf(&s, fmt, ap) < 0) abort();
    va_end(ap);
    ent_attr(e, name, s);
    free(s);
}

void ent_flag(ent *e, const char *reason) { free(e->reason); e->reason = xdup(reason); }

static void ent_free(ent *e)
{
    for (int i = 0; i < 2 * e->nattr; i++) free(e->attr[i]);
    for (int i = 0; i < e->nkid; i++) ent_free(e->kid[i]);
    free(e->attr); free(e->kid); free(e->name); free(e->reason); free(e);
}

/* ---- the low mappings ---- */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static uintptr_t cursor = LOW_START;
static struct { void *p; size_t n; } ring[RING];
static int ring_next;

static void *low_map(size_t n)
{
#if defined(__x86_64__) && defined(MAP_32BIT)
    void *q = mmap(NULL, n, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
    if (q != MAP_FAILED && (uintptr_t)q + n <= LOW_END) return q;
    if (q != MAP_FAILED) munmap(q, n);
#endif
    for (uintptr_t tries = 2 * (LOW_END - LOW_START) / STEP; tries > 0; tries--) {
        if (cursor + n > LOW_END) cursor = LOW_START;
        void *p = mmap((void *)cursor, n, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (p == (void *)cursor) { cursor += n; return p; }
        if (p != MAP_FAILED) munmap(p, n); /* an old kernel took the address as a mere hint */
        cursor += (n + STEP - 1) / STEP * STEP;
    }
    return NULL;
}

/* ---- layout: entity, its attribute pointer array and attributes, its children array, then the
 * children; every string after the structures that point to it. 8-byte aligned throughout. ---- */
#define AL(x) (((x) + 7) & ~(size_t)7)
static size_t str_size(const char *s) { return s ? AL(strlen(s) + 1) : 0; }

static size_t tree_size(const ent *e)
{
    size_t n = AL(sizeof(NativeEntity)) + AL(4 * (e->nattr + 1)) + AL(4 * (e->nkid + 1))
             + e->nattr * AL(sizeof(MotEntityAttr)) + str_size(e->name) + str_size(e->reason);
    for (int i = 0; i < 2 * e->nattr; i++) n += str_size(e->attr[i]);
    for (int i = 0; i < e->nkid; i++) n += tree_size(e->kid[i]);
    return n;
}

static char *bump(char **at, size_t n) { char *p = *at; *at += AL(n); return p; }
static char *put_str(char **at, const char *s) { return s ? strcpy(bump(at, strlen(s) + 1), s) : NULL; }
static uint32_t lo(const void *p) { return (uint32_t)(uintptr_t)p; }

static NativeEntity *lay(const ent *e, char **at)
{
    NativeEntity *n = (NativeEntity *)bump(at, sizeof *n);
    uint32_t *attrs = (uint32_t *)bump(at, 4 * (e->nattr + 1));
    uint32_t *kids = (uint32_t *)bump(at, 4 * (e->nkid + 1));
    n->numAttributes = e->nattr;
    n->numEntities = e->nkid;
    n->isInteresting = e->reason != NULL;
    n->attributes = lo(attrs);
    n->entities = lo(kids);
    n->name = put_str(at, e->name);
    n->reason = put_str(at, e->reason);
    for (int i = 0; i < e->nattr; i++) {
        MotEntityAttr *a = (MotEntityAttr *)bump(at, sizeof *a);
        a->name = put_str(at, e->attr[2 * i]);
        a->value = put_str(at, e->attr[2 * i + 1]);
        attrs[i] = lo(a);
    }
    attrs[e->nattr] = 0;
    for (int i = 0; i < e->nkid; i++) kids[i] = lo(lay(e->kid[i], at));
    kids[e->nkid] = 0;
    return n;
}

int ent_done(ent *e)
{
    long pg = sysconf(_SC_PAGESIZE);
    size_t n = (tree_size(e) + pg - 1) / pg * pg;
    pthread_mutex_lock(&lock);
    char *p = low_map(n);
    if (p) {
        if (ring[ring_next].p) munmap(ring[ring_next].p, ring[ring_next].n);
        ring[ring_next].p = p; ring[ring_next].n = n;
        ring_next = (ring_next + 1) % RING;
    }
    pthread_mutex_unlock(&lock);
    int r = 0;
    if (p) { char *at = p; r = (int)lo(lay(e, &at)); }
    else fprintf(stderr, "native: no memory below 2 GiB for a %zu byte result\n", n);
    ent_free(e);
    return r;
}

void low_free_tree(int ptr)
{
    pthread_mutex_lock(&lock);
    for (int i = 0; i < RING; i++)
        if (ring[i].p && lo(ring[i].p) == (uint32_t)ptr) { munmap(ring[i].p, ring[i].n); ring[i].p = NULL; }
    pthread_mutex_unlock(&lock);
}

int out_str(char *buf, int len, const char *s)
{
    int n = (int)strlen(s);
    if (!buf || n + 1 > len) return n + 1;
    memcpy(buf, s, n + 1);
    return n;
}
