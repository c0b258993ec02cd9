/* Stands in for dorvero.dll, the DMI entries of DmiApi, and for the DMI Service Provider behind it
 * (the DMTF DMI 2.x service holding the MIF database), which these machines lack. The database is
 * the data file $DE_DMI_DATA names (format in sample.tsv beside this file), read afresh on every
 * call; without a readable file the host is not registered with a service provider.
 * Every result is a tree DMI_INFO {DESCRIPTION: the query} -> DMI_COMPONENT_INFO -> DMI_GROUP_INFO
 * -> DMI_ATTRIBUTE_INFO -> DMI_ATTRIBUTE_TABLE {ROW, VALUE} (table rows, numbered from 0), as deep
 * as the entry goes; the two all-component entries give a DMI_INFO holding one such tree per
 * component. Errors are a lone interesting ERROR_INFO {ERROR_CODE, DESCRIPTION, the ids asked},
 * with DmiMetaData's texts and codes. */
#define _GNU_SOURCE
#include "native.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define NOT_REGISTERED 3
#define MISSING_COMPONENTS 4
#define MISSING_GROUPS 5

/* ---- the database: fields point into the file's text ---- */
typedef struct { char *id, *name, *desc, *type, *access, *storage, *value, *pragma; } attr;
typedef struct { char **v; int n; } row;
typedef struct { char *id, *name, *cls, *desc, *keys, *pragma; attr *a; int na; row *r; int nr; } group;
typedef struct { char *id, *name, *desc, *pragma; group *g; int ng; } comp;
typedef struct { char *text; comp *c; int nc; } db;

static void *grow(void *p, int n, size_t size)
{
    if (n & (n - 1)) return p; /* room left until n reaches a power of two */
    p = realloc(p, (n ? 2 * n : 1) * size);
    if (!p) abort();
    return p;
}

/* the tab-separated fields of a line; a missing one is "" */
static int split(char *line, char **f, int max)
{
    int n = 0;
    while (line && n < max) f[n++] = strsep(&line, "\t");
    for (int i = n; i < max; i++) f[i] = "";
    return n;
}

/* Reads the data file into d; 0 when there is none (not registered). Bad lines are skipped, and
 * reported on stderr the first time a file is read. */
static char *reported;

static int load(db *d)
{
    memset(d, 0, sizeof *d);
    const char *path = getenv("DE_DMI_DATA");
    FILE *f = path && *path ? fopen(path, "r") : NULL;
    if (!f) return 0;
    size_t cap = 0;
    if (getdelim(&d->text, &cap, '\0', f) < 0) { free(d->text); d->text = strdup(""); if (!d->text) abort(); }
    fclose(f);
    int report = !reported || strcmp(reported, path) != 0;
    if (report) { free(reported); reported = strdup(path); }
    comp *c = NULL;
    group *g = NULL;
    int lineno = 0;
    for (char *rest = d->text, *line; (line = strsep(&rest, "\n")) != NULL;) {
        lineno++;
        line[strcspn(line, "\r")] = 0;
        if (!*line || *line == '#') continue;
        char *kind = strsep(&line, "\t"), *fl[8];
        const char *bad = NULL;
        if (!strcmp(kind, "row")) {
            if (!g || !*g->keys) bad = "a row comes after the attributes of a table group (one with keys)";
            else {
                g->r = grow(g->r, g->nr, sizeof *g->r);
                row *r = &g->r[g->nr++];
                r->v = malloc((g->na + 1) * sizeof *r->v);
                if (!r->v) abort();
                r->n = split(line, r->v, g->na);
            }
        } else if (split(line, fl, 8) < 2 || !*fl[0] || !*fl[1]) {
            bad = "a record needs at least a kind, an id and a name";
        } else if (!strcmp(kind, "component")) {
            d->c = grow(d->c, d->nc, sizeof *d->c);
            c = &d->c[d->nc++];
            *c = (comp){ fl[0], fl[1], fl[2], fl[3], NULL, 0 };
            g = NULL;
        } else if (!strcmp(kind, "group")) {
            if (!c) bad = "a group comes after its component";
            else {
                c->g = grow(c->g, c->ng, sizeof *c->g);
                g = &c->g[c->ng++];
                *g = (group){ fl[0], fl[1], fl[2], fl[3], fl[4], fl[5], NULL, 0, NULL, 0 };
            }
        } else if (!strcmp(kind, "attribute")) {
            if (!g) bad = "an attribute comes after its group";
            else if (g->nr) bad = "an attribute comes before the rows of its group";
            else {
                g->a = grow(g->a, g->na, sizeof *g->a);
                g->a[g->na++] = (attr){ fl[0], fl[1], fl[2], fl[3], fl[4], fl[5], fl[6], fl[7] };
            }
        } else bad = "unknown record (component, group, attribute or row)";
        if (bad && report) fprintf(stderr, "DORVERO: %s:%d: %s\n", path, lineno, bad);
    }
    return 1;
}

static void unload(db *d)
{
    for (int i = 0; i < d->nc; i++) {
        for (int j = 0; j < d->c[i].ng; j++) {
            group *g = &d->c[i].g[j];
            for (int k = 0; k < g->nr; k++) free(g->r[k].v);
            free(g->a); free(g->r);
        }
        free(d->c[i].g);
    }
    free(d->c); free(d->text);
}

static int is_id(const char *s, int id) { char *end; long v = strtol(s, &end, 10); return *s && !*end && v == id; }

static comp *find_comp(db *d, int id) { for (int i = 0; i < d->nc; i++) if (is_id(d->c[i].id, id)) return &d->c[i]; return NULL; }
static group *find_group(comp *c, int id) { for (int i = 0; i < c->ng; i++) if (is_id(c->g[i].id, id)) return &c->g[i]; return NULL; }

/* ---- the result trees ---- */
static ent *put_comp(ent *p, comp *c)
{
    ent *e = ent_add(p, "DMI_COMPONENT_INFO");
    ent_attr(e, "NAME", c->name);
    ent_attr(e, "COMPONENT_ID", c->id);
    ent_attr(e, "COMPONENT_DESCRIPTION", c->desc);
    ent_attr(e, "COMPONENT_PRAGMA", c->pragma);
    return e;
}

static ent *put_group(ent *p, group *g)
{
    ent *e = ent_add(p, "DMI_GROUP_INFO");
    ent_attr(e, "NAME", g->name);
    ent_attr(e, "GROUP_CLASS_NAME", g->cls);
    ent_attr(e, "GROUP_ID", g->id);
    ent_attr(e, "GROUP_DESCRIPTION", g->desc);
    ent_attr(e, "GROUP_PRAGMA", g->pragma);
    ent_attr(e, "KEYS", *g->keys ? g->keys : "No Keys");
    return e;
}

/* a scalar attribute has its VALUE; a table attribute has NUM_TABLE_ROWS and one child a row */
static void put_attr(ent *p, group *g, int i)
{
    attr *a = &g->a[i];
    ent *e = ent_add(p, "DMI_ATTRIBUTE_INFO");
    ent_attr(e, "NAME", a->name);
    ent_attr(e, "ATTRIBUTE_ID", a->id);
    ent_attr(e, "ATTRIBUTE_DESCRIPTION", a->desc);
    ent_attr(e, "ATTRIBUTE_PRAGMA", a->pragma);
    ent_attr(e, "DATA_TYPE", a->type);
    ent_attr(e, "STORAGE_TYPE", a->storage);
    ent_attr(e, "ACCESS_MODE", a->access);
    if (!*g->keys) {
        ent_attr(e, "VALUE", a->value);
        ent_attr(e, "NUM_TABLE_ROWS", "0");
        return;
    }
    ent_attrf(e, "NUM_TABLE_ROWS", "%d", g->nr);
    for (int r = 0; r < g->nr; r++) {
        ent *t = ent_add(e, "DMI_ATTRIBUTE_TABLE");
        ent_attrf(t, "ROW", "%d", r);
        ent_attr(t, "VALUE", i < g->r[r].n ? g->r[r].v[i] : "");
    }
}

static void put_all_groups(ent *e, comp *c)
{
    for (int j = 0; j < c->ng; j++) {
        ent *ge = put_group(e, &c->g[j]);
        for (int k = 0; k < c->g[j].na; k++) put_attr(ge, &c->g[j], k);
    }
}

static int error(int code, const char *reason, int c, int g)
{
    ent *e = ent_new("ERROR_INFO");
    ent_flag(e, reason);
    ent_attrf(e, "ERROR_CODE", "%d", code);
    ent_attrf(e, "DESCRIPTION", "Component Id: %d Group Id: %d", c, g);
    ent_attrf(e, "COMPONENT_ID", "%d", c);
    ent_attrf(e, "GROUP_ID", "%d", g);
    return ent_done(e);
}

static int not_registered(void)
{
    ent *e = ent_new("ERROR_INFO");
    ent_flag(e, "NOT REGISTERED WITH THE DMI SERVICE PROVIDER");
    ent_attrf(e, "ERROR_CODE", "%d", NOT_REGISTERED);
    ent_attr(e, "DESCRIPTION", "No DMI data: DE_DMI_DATA names no readable file");
    return ent_done(e);
}

/* one group of a component, with its attributes */
static int query_group(int cid, int gid)
{
    db d;
    if (!load(&d)) { unload(&d); return not_registered(); }
    int r;
    comp *c = find_comp(&d, cid);
    group *g = c ? find_group(c, gid) : NULL;
    if (!c) r = error(MISSING_COMPONENTS, "ERROR RETRIEVING COMPONENTS", cid, gid);
    else if (!g) r = error(MISSING_GROUPS, "ERROR RETRIEVING GROUPS", cid, gid);
    else {
        ent *root = ent_new("DMI_INFO");
        ent_attrf(root, "DESCRIPTION", "Component Id: %d Group Id: %d", cid, gid);
        ent *ge = put_group(put_comp(root, c), g);
        for (int k = 0; k < g->na; k++) put_attr(ge, g, k);
        r = ent_done(root);
    }
    unload(&d);
    return r;
}

/* all components: one DMI_INFO a component, with all below it when all is set */
static int query_all(int all)
{
    db d;
    if (!load(&d)) { unload(&d); return not_registered(); }
    ent *root = ent_new("DMI_INFO");
    ent_attr(root, "DESCRIPTION", all ? "All information for all DMI Components" : "All DMI Components");
    for (int i = 0; i < d.nc; i++) {
        ent *info = ent_add(root, "DMI_INFO");
        ent_attrf(info, "DESCRIPTION", "Component Id: %s", d.c[i].id);
        ent *ce = put_comp(info, &d.c[i]);
        if (all) put_all_groups(ce, &d.c[i]);
    }
    unload(&d);
    return ent_done(root);
}

/* ---- the entries (BOOL as a 4-byte int; results are 32-bit NativeEntity addresses) ---- */
EXPORT int mdl_RegisteredWithDMI_SP(void)
{
    db d;
    int registered = load(&d);
    unload(&d);
    return registered;
}

EXPORT int mdl_GetAllInfoForAllDmiComponents(void) { return query_all(1); }
EXPORT int mdl_GetAllDmiComponents(void) { return query_all(0); }
EXPORT int mdl_GetAllGroupInfo(int iCompId, int iGroupId) { return query_group(iCompId, iGroupId); }
