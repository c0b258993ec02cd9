/* Stands in for motivede.dll's registry entries (RegApi, RKey): read a value (as stored, or "Ex"
 * with %VAR% expanded in REG_EXPAND_SZ), the values, value names, subkeys and subtree of a key; add
 * a key or a value, delete a value or a key with its subkeys; does a key exist; root name -> HKEY.
 * The Windows registry is a text file here, the store: $DE_REGISTRY, else ~/.de/registry. The J#
 * runtime's com.ms.lang.RegKey (stubs/vjslib/com/ms/lang/RegStore.cs) reads and writes the same file.
 * Each call reads the file; a change writes it anew (a temporary file renamed over it). Format:
 *   # comment (also ;), blank lines ignored
 *   [HKEY_LOCAL_MACHINE\SOFTWARE\Peltevik\Asst\DE]      a key: root's long name, '\' between names
 *   "MOTIVEROOT"=sz:/opt/de                              a value: "name"=type:data
 *   @=sz:text                                            the default value
 *   "Count"=dword:17                                     decimal (0x... also read)
 *   "List"=multi_sz:one\ntwo                             the strings one per line
 * Types: sz, expand_sz, binary, dword, multi_sz, or the number of any other; binary data is kept as
 * the text it was given. In names and data \\ \" \n \r stand for \ " newline CR.
 * Key and value names match without regard to case; subkeys list in name order, values in the order
 * they were made. Values read as text: a DWORD in decimal, a REG_MULTI_SZ one string per line.
 * Reasons: a missing value (or its key) REG_VALUE_NOT_FOUND; a missing key or unknown root
 * INVALID_REGISTRY_KEY_PATH; an index past the end REG_NO_MORE_ITEMS. */
#define _GNU_SOURCE
#include "native.h"
#include <ctype.h>
#include <errno.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

#define REG_SZ 1
#define REG_EXPAND_SZ 2
#define REG_BINARY 3
#define REG_DWORD 4
#define REG_MULTI_SZ 7

#define NOT_FOUND "REG_VALUE_NOT_FOUND"
#define BAD_KEY "INVALID_REGISTRY_KEY_PATH"
#define NO_MORE "REG_NO_MORE_ITEMS"

static const struct { unsigned hkey; const char *name, *alias; } ROOTS[] = {
    { 0x80000000u, "HKEY_CLASSES_ROOT", "HKCR" },
    { 0x80000001u, "HKEY_CURRENT_USER", "HKCU" },
    { 0x80000002u, "HKEY_LOCAL_MACHINE", "HKLM" },
    { 0x80000003u, "HKEY_USERS", "HKU" },
    { 0x80000004u, "HKEY_PERFORMANCE_DATA", "HKPD" },
    { 0x80000005u, "HKEY_CURRENT_CONFIG", "HKCC" },
    { 0x80000006u, "HKEY_DYN_DATA", "HKDD" },
};
#define NROOTS (int)(sizeof ROOTS / sizeof ROOTS[0])

static const struct { int type; const char *word, *reg; } TYPES[] = {
    { REG_SZ, "sz", "REG_SZ" }, { REG_EXPAND_SZ, "expand_sz", "REG_EXPAND_SZ" }, { REG_BINARY, "binary", "REG_BINARY" },
    { REG_DWORD, "dword", "REG_DWORD" }, { REG_MULTI_SZ, "multi_sz", "REG_MULTI_SZ" },
};
#define NTYPES (int)(sizeof TYPES / sizeof TYPES[0])

typedef struct { char *name, *data; int type; } val;
typedef struct key key;
struct key { char *name; key **kid; int nkid, ckid; val *val; int nval, cval; };

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static void *xrealloc(void *p, size_t n) { p = realloc(p, n); if (!p) abort(); return p; }
static char *xdup(const char *s) { char *p = strdup(s ? s : ""); if (!p) abort(); return p; }

/* ---- the tree: a top node whose children are the roots, by their long names ---- */
static key *key_new(const char *name) { key *k = xrealloc(NULL, sizeof *k); memset(k, 0, sizeof *k); k->name = xdup(name); return k; }

static void key_free(key *k)
{
    if (!k) return;
    for (int i = 0; i < k->nkid; i++) key_free(k->kid[i]);
    for (int i = 0; i < k->nval; i++) { free(k->val[i].name); free(k->val[i].data); }
    free(k->kid); free(k->val); free(k->name); free(k);
}

static key *kid_find(key *k, const char *name, size_t n)
{
    for (int i = 0; i < k->nkid; i++)
        if (strlen(k->kid[i]->name) == n && !strncasecmp(k->kid[i]->name, name, n)) return k->kid[i];
    return NULL;
}

static key *kid_add(key *k, const char *name, size_t n)
{
    key *c = kid_find(k, name, n);
    if (c) return c;
    char *s = strndup(name, n);
    c = key_new(s);
    free(s);
    if (k->nkid == k->ckid) { k->ckid = k->ckid ? 2 * k->ckid : 8; k->kid = xrealloc(k->kid, k->ckid * sizeof *k->kid); }
    int at = k->nkid; /* subkeys in name order, as Windows enumerates them */
    while (at > 0 && strcasecmp(k->kid[at - 1]->name, c->name) > 0) at--;
    memmove(k->kid + at + 1, k->kid + at, (k->nkid - at) * sizeof *k->kid);
    k->kid[at] = c;
    k->nkid++;
    return c;
}

static val *val_find(key *k, const char *name)
{
    for (int i = 0; i < k->nval; i++) if (!strcasecmp(k->val[i].name, name ? name : "")) return &k->val[i];
    return NULL;
}

static void val_set(key *k, const char *name, int type, const char *data)
{
    val *v = val_find(k, name);
    if (!v) {
        if (k->nval == k->cval) { k->cval = k->cval ? 2 * k->cval : 8; k->val = xrealloc(k->val, k->cval * sizeof *k->val); }
        v = &k->val[k->nval++];
        v->name = xdup(name);
        v->data = NULL;
    }
    free(v->data);
    v->data = xdup(data);
    v->type = type;
}

static const char *root_name(const char *s, size_t n)
{
    for (int i = 0; i < NROOTS; i++)
        if ((strlen(ROOTS[i].name) == n && !strncasecmp(ROOTS[i].name, s, n)) || (strlen(ROOTS[i].alias) == n && !strncasecmp(ROOTS[i].alias, s, n)))
            return ROOTS[i].name;
    return NULL;
}

static const char *hkey_name(int hkey)
{
    for (int i = 0; i < NROOTS; i++) if (ROOTS[i].hkey == (unsigned)hkey) return ROOTS[i].name;
    return NULL;
}

/* The key at path under root (names between '\'; empty ones, as in a trailing '\', are skipped);
 * made, with the keys above it, when create. NULL when missing or the root is unknown. */
static key *walk(key *top, const char *root, const char *path, int create)
{
    key *k = root ? kid_find(top, root, strlen(root)) : NULL;
    for (const char *p = path ? path : ""; k && *p;) {
        size_t n = strcspn(p, "\\");
        if (n) k = create ? kid_add(k, p, n) : kid_find(k, p, n);
        p += n + (p[n] == '\\');
    }
    return k;
}

/* ---- the store file ---- */
static char *store_path(void)
{
    const char *v = getenv("DE_REGISTRY"), *home = getenv("HOME");
    char *s;
    if (v && *v) return xdup(v);
    if (asprintf(&s, "%s/.de/registry", home && *home ? home : "/root") < 0) abort();
    return s;
}

/* s (at a quote when quoted) -> its text up to the closing quote (quoted) or the line's end;
 * *end is left after it. Returns a malloc'd string. */
static char *unescape(const char *s, int quoted, const char **end)
{
    char *out = xrealloc(NULL, strlen(s) + 1), *o = out;
    if (quoted) s++;
    for (; *s && !(quoted && *s == '"'); s++) {
        if (*s == '\\' && s[1]) {
            s++;
            *o++ = *s == 'n' ? '\n' : *s == 'r' ? '\r' : *s;
        } else *o++ = *s;
    }
    *o = 0;
    if (quoted && *s == '"') s++;
    if (end) *end = s;
    return out;
}

static void escape(FILE *f, const char *s, int quoted)
{
    for (; *s; s++) {
        if (*s == '\\') fputs("\\\\", f);
        else if (*s == '\n') fputs("\\n", f);
        else if (*s == '\r') fputs("\\r", f);
        else if (*s == '"' && quoted) fputs("\\\"", f);
        else fputc(*s, f);
    }
}

/* DWORD text: decimal, or hex after 0x; a leading '-' wraps as on Windows. 0 when not a number. */
static int dword_parse(const char *s, unsigned *out)
{
    char *end;
    while (s && isspace((unsigned char)*s)) s++;
    if (!s || !*s) return 0;
    errno = 0;
    long long v = (s[0] == '0' && (s[1] == 'x' || s[1] == 'X')) ? strtoll(s + 2, &end, 16) : strtoll(s, &end, 10);
    while (isspace((unsigned char)*end)) end++;
    if (*end || errno || v > 0xFFFFFFFFLL || v < -0x80000000LL) return 0;
    *out = (unsigned)v;
    return 1;
}

static int type_parse(const char *s, size_t n)
{
    for (int i = 0; i < NTYPES; i++) if (strlen(TYPES[i].word) == n && !strncasecmp(TYPES[i].word, s, n)) return TYPES[i].type;
    char *end;
    long t = strtol(s, &end, 10);
    return end == s + n && n > 0 ? (int)t : -1;
}

static void value_line(key *k, const char *line)
{
    const char *p = line;
    char *name;
    if (*p == '@') { name = xdup(""); p++; }
    else if (*p == '"') name = unescape(p, 1, &p);
    else return;
    const char *colon;
    if (*p++ != '=' || !(colon = strchr(p, ':'))) { free(name); return; }
    int type = type_parse(p, colon - p);
    char *data = unescape(colon + 1, 0, NULL);
    unsigned d;
    if (type == REG_DWORD) {
        if (dword_parse(data, &d)) { free(data); if (asprintf(&data, "%u", d) < 0) abort(); }
        else type = -1;
    }
    if (type >= 0) val_set(k, name, type, data);
    free(name);
    free(data);
}

static key *store_load(void)
{
    key *top = key_new(""), *cur = NULL;
    for (int i = 0; i < NROOTS; i++) kid_add(top, ROOTS[i].name, strlen(ROOTS[i].name)); /* the roots always exist */
    char *path = store_path();
    FILE *f = fopen(path, "r");
    free(path);
    if (!f) return top;
    char *line = NULL;
    size_t cap = 0;
    ssize_t n;
    while ((n = getline(&line, &cap, f)) >= 0) {
        while (n > 0 && (line[n - 1] == '\n' || line[n - 1] == '\r')) line[--n] = 0;
        char *s = line;
        while (*s == ' ' || *s == '\t') s++;
        if (!*s || *s == '#' || *s == ';') continue;
        if (*s == '[') {
            char *close = strrchr(s, ']');
            if (!close) { cur = NULL; continue; }
            *close = 0;
            size_t r = strcspn(s + 1, "\\");
            cur = walk(top, root_name(s + 1, r), s + 1 + r, 1);
        } else if (cur) value_line(cur, s);
    }
    free(line);
    fclose(f);
    return top;
}

static void write_key(FILE *f, const key *k, const char *path)
{
    if (k->nval || !k->nkid) {
        fprintf(f, "[%s]\n", path);
        for (int i = 0; i < k->nval; i++) {
            const val *v = &k->val[i];
            if (!*v->name) fputc('@', f);
            else { fputc('"', f); escape(f, v->name, 1); fputc('"', f); }
            fputc('=', f);
            int t = 0;
            while (t < NTYPES && TYPES[t].type != v->type) t++;
            if (t < NTYPES) fputs(TYPES[t].word, f); else fprintf(f, "%d", v->type);
            fputc(':', f);
            escape(f, v->data, 0);
            fputc('\n', f);
        }
        fputc('\n', f);
    }
    for (int i = 0; i < k->nkid; i++) {
        char *p;
        if (asprintf(&p, "%s\\%s", path, k->kid[i]->name) < 0) abort();
        write_key(f, k->kid[i], p);
        free(p);
    }
}

/* Writes the tree over the store; 1 when done. Keys without values are written when they have no
 * subkeys either (a subkey's line makes the keys above it). */
static int store_save(const key *top)
{
    char *path = store_path(), *tmp, *last = strrchr(path, '/');
    int ok = 0;
    for (char *q = path + 1; last && q <= last; q++) /* the folders above it */
        if (*q == '/') { *q = 0; mkdir(path, 0777); *q = '/'; }
    if (asprintf(&tmp, "%s.%d.tmp", path, (int)getpid()) < 0) abort();
    FILE *f = fopen(tmp, "w");
    if (f) {
        fputs("# DE registry store (the Windows registry's stand-in); see stubs/native/MOTIVEDE/registry.c\n\n", f);
        for (int i = 0; i < top->nkid; i++)
            if (top->kid[i]->nval || top->kid[i]->nkid) write_key(f, top->kid[i], top->kid[i]->name);
        ok = fflush(f) == 0 && !ferror(f);
        ok = fclose(f) == 0 && ok && rename(tmp, path) == 0;
        if (!ok) unlink(tmp);
    }
    free(tmp);
    free(path);
    return ok;
}

/* ---- values as text ---- */
static const char *type_reg(int type)
{
    for (int i = 0; i < NTYPES; i++) if (TYPES[i].type == type) return TYPES[i].reg;
    return "REG_UNKNOWN";
}

/* %NAME% -> the environment's value (left as it is when unset), as ExpandEnvironmentStrings. */
static char *expand(const char *s)
{
    size_t cap = strlen(s) + 1, n = 0;
    char *out = xrealloc(NULL, cap);
    while (*s) {
        const char *add = s, *close = NULL;
        size_t len = 1;
        if (*s == '%' && (close = strchr(s + 1, '%')) && close > s + 1) {
            char *name = strndup(s + 1, close - s - 1);
            const char *v = getenv(name);
            free(name);
            if (v) { add = v; len = strlen(v); } else len = close - s + 1;
            s = close + 1;
        } else s++;
        if (n + len + 1 > cap) { cap = 2 * (n + len + 1); out = xrealloc(out, cap); }
        memcpy(out + n, add, len);
        n += len;
    }
    out[n] = 0;
    return out;
}

static void add_value(ent *parent, const val *v)
{
    ent *e = ent_add(parent, "Value");
    ent_attr(e, "valueName", v->name);
    ent_attr(e, "type", type_reg(v->type));
    ent_attr(e, "value", v->data);
}

/* ---- the entries ---- */
EXPORT int mdl_ConvertStrToHKey(const char *root)
{
    for (int i = 0; root && i < NROOTS; i++)
        if (!strcasecmp(root, ROOTS[i].name) || !strcasecmp(root, ROOTS[i].alias)) return (int)ROOTS[i].hkey;
    return 0;
}

EXPORT int mul_RegKeyExists(int hkey, const char *path)
{
    pthread_mutex_lock(&lock);
    key *top = store_load();
    int r = walk(top, hkey_name(hkey), path, 0) != NULL;
    key_free(top);
    pthread_mutex_unlock(&lock);
    return r;
}

static int get_entry(const char *root, const char *path, const char *item, int ex)
{
    pthread_mutex_lock(&lock);
    key *top = store_load();
    const char *rn = root ? root_name(root, strlen(root)) : NULL;
    key *k = walk(top, rn, path, 0);
    val *v = k ? val_find(k, item) : NULL;
    ent *e = ent_new("RegistryValue");
    if (!rn) ent_flag(e, BAD_KEY);
    else if (!v) ent_flag(e, NOT_FOUND);
    else {
        char *data = ex && v->type == REG_EXPAND_SZ ? expand(v->data) : xdup(v->data);
        ent_attr(e, "type", type_reg(v->type));
        ent_attr(e, "value", data);
        free(data);
    }
    key_free(top);
    pthread_mutex_unlock(&lock);
    return ent_done(e);
}

/* item NULL or "": the key's default value */
EXPORT int mdl_GetRegistryEntry(const char *root, const char *path, const char *item) { return get_entry(root, path, item, 0); }
EXPORT int mdl_GetRegistryEntryEx(const char *root, const char *path, const char *item) { return get_entry(root, path, item, 1); }

/* A subtree: the key's values, then its subkeys, each with its own. */
static void tree(ent *e, const key *k)
{
    for (int i = 0; i < k->nval; i++) add_value(e, &k->val[i]);
    for (int i = 0; i < k->nkid; i++) {
        ent *s = ent_add(e, "Subkey");
        ent_attr(s, "key", k->kid[i]->name);
        tree(s, k->kid[i]);
    }
}

/* what: 0 all values, 1 value name [index], 2 subkey [index], 3 subkey list, 4 subtree */
static int key_entry(const char *name, const char *root, const char *path, int what, int index)
{
    pthread_mutex_lock(&lock);
    key *top = store_load();
    key *k = walk(top, root ? root_name(root, strlen(root)) : NULL, path, 0);
    ent *e = ent_new(name);
    if (!k) ent_flag(e, BAD_KEY);
    else switch (what) {
        case 0:
            for (int i = 0; i < k->nval; i++) add_value(e, &k->val[i]);
            ent_attrf(e, "count", "%d", k->nval);
            break;
        case 1:
            if (index < 0 || index >= k->nval) ent_flag(e, NO_MORE);
            else ent_attr(e, "valueName", k->val[index].name);
            break;
        case 2:
            if (index < 0 || index >= k->nkid) ent_flag(e, NO_MORE);
            else ent_attr(e, "subkey", k->kid[index]->name);
            break;
        case 3:
            for (int i = 0; i < k->nkid; i++) ent_attr(ent_add(e, "Subkey"), "key", k->kid[i]->name);
            ent_attrf(e, "count", "%d", k->nkid);
            break;
        default:
            tree(e, k);
    }
    key_free(top);
    pthread_mutex_unlock(&lock);
    return ent_done(e);
}

EXPORT int mdl_GetRegistryEntryList(const char *root, const char *path) { return key_entry("RegistryKeyValues", root, path, 0, 0); }
EXPORT int mdl_GetRegKeyValueName(const char *root, const char *path, int i) { return key_entry("RegistryValueName", root, path, 1, i); }
EXPORT int mdl_GetRegSubKey(const char *root, const char *path, int i) { return key_entry("RegistrySubkey", root, path, 2, i); }
EXPORT int mdl_GetRegSubKeyList(const char *root, const char *path) { return key_entry("RegistrySubkeys", root, path, 3, 0); }
EXPORT int mdl_GetRegSubkeyTree(const char *root, const char *path) { return key_entry("RegistrySubtree", root, path, 4, 0); }

/* Sets name (NULL: the default value) to value of type under the key, made when missing; 1 when done.
 * DWORD text must be a number. */
static int set_value(int hkey, const char *path, const char *name, int type, const char *value, int only_key)
{
    unsigned d;
    char num[16];
    if (!only_key && type == REG_DWORD) {
        if (!dword_parse(value, &d)) return 0;
        snprintf(num, sizeof num, "%u", d);
        value = num;
    }
    pthread_mutex_lock(&lock);
    key *top = store_load();
    key *k = walk(top, hkey_name(hkey), path, 1);
    int r = 0;
    if (k) {
        if (!only_key) val_set(k, name, type, value);
        r = store_save(top);
    }
    key_free(top);
    pthread_mutex_unlock(&lock);
    return r;
}

/* Makes the key (with the keys above it) and, when valueName is given, sets that REG_SZ value. */
EXPORT int AddRegKey(int hkey, const char *path, const char *valueName, const char *value)
{
    return set_value(hkey, path, valueName, REG_SZ, value, valueName == NULL);
}

/* type 1, 2, 3, 4, 7 (or any other, kept as given); the value as text, a REG_MULTI_SZ one string a line */
EXPORT int AddRegValueEx(int hkey, const char *path, const char *name, int type, const char *value)
{
    return set_value(hkey, path, name, type, value, 0);
}

/* Deletes the value (NULL or "": the default value) of the key; non-zero when it was there. */
EXPORT int DeleteRegKey(int hkey, const char *path, const char *valueName)
{
    pthread_mutex_lock(&lock);
    key *top = store_load();
    key *k = walk(top, hkey_name(hkey), path, 0);
    val *v = k ? val_find(k, valueName) : NULL;
    int r = 0;
    if (v) {
        free(v->name); free(v->data);
        memmove(v, v + 1, (k->val + k->nval - v - 1) * sizeof *v);
        k->nval--;
        r = store_save(top);
    }
    key_free(top);
    pthread_mutex_unlock(&lock);
    return r;
}

/* Deletes the key with its values and subkeys; non-zero when it was there. A root is no key to delete. */
EXPORT int mdl_DeleteRegKeyAndSubKeys(int hkey, const char *path)
{
    pthread_mutex_lock(&lock);
    key *top = store_load();
    const char *rn = hkey_name(hkey);
    int r = 0;
    char *parent = xdup(path);
    size_t n = strlen(parent);
    while (n > 0 && parent[n - 1] == '\\') parent[--n] = 0;
    char *last = strrchr(parent, '\\'), *name = xdup(last ? last + 1 : parent);
    if (last) *last = 0; else parent[0] = 0;
    key *p = *name ? walk(top, rn, parent, 0) : NULL;
    key *k = p ? kid_find(p, name, strlen(name)) : NULL;
    if (k) {
        int i = 0;
        while (p->kid[i] != k) i++;
        memmove(p->kid + i, p->kid + i + 1, (p->nkid - i - 1) * sizeof *p->kid);
        p->nkid--;
        key_free(k);
        r = store_save(top);
    }
    free(parent);
    free(name);
    key_free(top);
    pthread_mutex_unlock(&lock);
    return r;
}
