/* Stands in for motivede.dll's INI file entries (IniFileApi, FileApi): read, add and delete an entry,
 * read a section, get or check one entry as a result tree. Done on the real file with the rules of
 * GetPrivateProfileString / WritePrivateProfileString: section and key names in any case, blanks
 * around names and values dropped, a value's enclosing quotes dropped, ';' lines are comments, the
 * first of two equal sections or keys counts. A file name without a folder is in the Windows folder
 * (DIRID 10, see mul_GetDirPath); a drive and '\' are taken as in file.c; "<folder>\/abs/path"
 * (IniFileApi's Windows folder put before a name without a drive) is /abs/path. Writing keeps the
 * file's line ends (a new file gets "\n"), changes a key's line in place, adds a key after the last
 * line of its section and a section at the end; the file is made when missing. */
#define _GNU_SOURCE
#include "native.h"
#include <ctype.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

int mul_GetDirPath(int dirid, char *buf); /* file.c */

/* The file the name stands for, malloc'd. */
static char *ini_path(const char *file)
{
    const char *p = file ? file : "";
    const char *abs = strstr(p, "\\/");
    if (abs) p = abs + 1;
    else if (isalpha((unsigned char)p[0]) && p[1] == ':') p += 2;
    char *s = strdup(p);
    for (char *q = s; *q; q++) if (*q == '\\') *q = '/';
    if (*s && !strchr(s, '/')) {
        char dir[PATH_MAX], *r;
        if (!mul_GetDirPath(10, dir)) strcpy(dir, ".");
        if (asprintf(&r, "%s%s%s", dir, dir[strlen(dir) - 1] == '/' ? "" : "/", s) < 0) abort();
        free(s);
        s = r;
    }
    return s;
}

/* ---- the file as lines (without their line ends) ---- */
typedef struct { char **line; int n, c; const char *eol; } ini;

static void ini_add(ini *f, int at, char *s)
{
    if (f->n == f->c) { f->c = f->c ? 2 * f->c : 32; f->line = realloc(f->line, f->c * sizeof *f->line); if (!f->line) abort(); }
    memmove(f->line + at + 1, f->line + at, (f->n - at) * sizeof *f->line);
    f->line[at] = s;
    f->n++;
}

static void ini_del(ini *f, int at) { free(f->line[at]); memmove(f->line + at, f->line + at + 1, (f->n - at - 1) * sizeof *f->line); f->n--; }

static void ini_free(ini *f) { for (int i = 0; i < f->n; i++) free(f->line[i]); free(f->line); }

/* 0 when the file could not be read. */
static int ini_load(const char *path, ini *f)
{
    memset(f, 0, sizeof *f);
    f->eol = "\n";
    FILE *in = fopen(path, "r");
    if (!in) return 0;
    char *s = NULL;
    size_t cap = 0;
    ssize_t k;
    int first = 1;
    while ((k = getline(&s, &cap, in)) >= 0) {
        if (k > 0 && s[k - 1] == '\n') s[--k] = 0;
        if (k > 0 && s[k - 1] == '\r') { s[--k] = 0; if (first) f->eol = "\r\n"; }
        first = 0;
        ini_add(f, f->n, strdup(s));
    }
    free(s);
    fclose(in);
    return 1;
}

static int ini_save(const char *path, const ini *f)
{
    FILE *out = fopen(path, "w");
    if (!out) return 0;
    for (int i = 0; i < f->n; i++) fprintf(out, "%s%s", f->line[i], f->eol);
    return fclose(out) == 0;
}

/* ---- reading the lines ---- */
static const char *skip(const char *s) { while (isspace((unsigned char)*s)) s++; return s; }

/* s[0..n) without blanks around it equals name (any case)? */
static int same(const char *s, size_t n, const char *name)
{
    while (n > 0 && isspace((unsigned char)*s)) s++, n--;
    while (n > 0 && isspace((unsigned char)s[n - 1])) n--;
    const char *t = skip(name);
    size_t m = strlen(t);
    while (m > 0 && isspace((unsigned char)t[m - 1])) m--;
    return n == m && strncasecmp(s, t, n) == 0;
}

/* "[name]": 1 and its name's bounds. */
static int header(const char *line, const char **name, size_t *len)
{
    const char *s = skip(line), *e;
    if (*s != '[' || !(e = strchr(s, ']'))) return 0;
    *name = s + 1;
    *len = e - s - 1;
    return 1;
}

/* "key=value" (not a comment): 1 and the key's bounds. */
static int entry(const char *line, const char **key, size_t *len)
{
    const char *s = skip(line), *eq = strchr(s, '=');
    if (*s == ';' || *s == '[' || !eq) return 0;
    *key = s;
    *len = eq - s;
    return 1;
}

/* The line of [section], or -1. */
static int find_section(const ini *f, const char *section)
{
    const char *n; size_t len;
    for (int i = 0; i < f->n; i++)
        if (header(f->line[i], &n, &len) && same(n, len, section)) return i;
    return -1;
}

/* The line after the last one of the section starting at line sec. */
static int section_end(const ini *f, int sec)
{
    const char *n; size_t len;
    int i = sec + 1;
    while (i < f->n && !header(f->line[i], &n, &len)) i++;
    return i;
}

/* The line of key in the section starting at line sec, or -1. */
static int find_key(const ini *f, int sec, const char *key)
{
    const char *k; size_t len;
    for (int i = sec + 1, end = section_end(f, sec); i < end; i++)
        if (entry(f->line[i], &k, &len) && same(k, len, key)) return i;
    return -1;
}

/* The value of a "key=value" line, malloc'd: blanks and enclosing quotes dropped. */
static char *value_of(const char *line)
{
    const char *v = skip(strchr(line, '=') + 1);
    size_t n = strlen(v);
    while (n > 0 && isspace((unsigned char)v[n - 1])) n--;
    if (n >= 2 && (v[0] == '"' || v[0] == '\'') && v[n - 1] == v[0]) v++, n -= 2;
    return strndup(v, n);
}

/* The value of [section] key in file, malloc'd, or NULL. */
static char *lookup(const char *file, const char *section, const char *key)
{
    char *path = ini_path(file), *v = NULL;
    ini f;
    if (section && key && ini_load(path, &f)) {
        int s = find_section(&f, section), k = s < 0 ? -1 : find_key(&f, s, key);
        if (k >= 0) v = value_of(f.line[k]);
        ini_free(&f);
    }
    free(path);
    return v;
}

/* ---- the entries ---- */

/* The value into buf (bufLen chars with the NUL, cut to fit); 0 when there is no such entry. */
EXPORT int mdl_ReadIniFileEntry(const char *section, const char *valueName, char *buf, int bufLen, const char *iniFile)
{
    char *v = lookup(iniFile, section, valueName);
    if (!v) { if (buf && bufLen > 0) buf[0] = 0; return 0; }
    if (buf && bufLen > 0) { snprintf(buf, bufLen, "%s", v); }
    free(v);
    return 1;
}

/* Sets [section] valueName=value, making the section and the file when missing; 1 when written. */
EXPORT int mdl_AddIniFileEntry(const char *section, const char *valueName, const char *value, const char *iniFile)
{
    if (!section || !*section || !valueName || !*valueName) return 0;
    char *path = ini_path(iniFile), *line;
    ini f;
    if (!ini_load(path, &f) && access(path, F_OK) == 0) { free(path); return 0; } /* there, but not readable */
    if (asprintf(&line, "%s=%s", skip(valueName), value ? value : "") < 0) abort();
    int s = find_section(&f, section), k = s < 0 ? -1 : find_key(&f, s, valueName);
    if (k >= 0) { free(f.line[k]); f.line[k] = line; }
    else if (s >= 0) {
        int at = section_end(&f, s);
        while (at > s + 1 && *skip(f.line[at - 1]) == 0) at--; /* before the blank lines ending the section */
        ini_add(&f, at, line);
    } else {
        char *h;
        if (asprintf(&h, "[%s]", skip(section)) < 0) abort();
        if (f.n > 0 && *skip(f.line[f.n - 1])) ini_add(&f, f.n, strdup(""));
        ini_add(&f, f.n, h);
        ini_add(&f, f.n, line);
    }
    int r = ini_save(path, &f);
    ini_free(&f);
    free(path);
    return r;
}

/* Removes [section] valueName; 1 when the file is right afterwards (an entry that is not there is
 * already gone), 0 when the file cannot be read or written. */
EXPORT int mdl_DeleteIniFileEntry(const char *section, const char *valueName, const char *iniFile)
{
    char *path = ini_path(iniFile);
    ini f;
    int r = 0;
    if (section && valueName && ini_load(path, &f)) {
        int s = find_section(&f, section), k = s < 0 ? -1 : find_key(&f, s, valueName);
        r = 1;
        if (k >= 0) { ini_del(&f, k); r = ini_save(path, &f); }
        ini_free(&f);
    }
    free(path);
    return r;
}

/* The section's entries as attributes, after "File" and "Section"; reason "Section Not Found" when
 * the file or the section is not there. */
EXPORT int mdl_GetIniFileSection(const char *section, const char *iniFile)
{
    char *path = ini_path(iniFile);
    ent *e = ent_new("IniFileSection");
    ini f;
    ent_attr(e, "File", path);
    ent_attr(e, "Section", section);
    int s = -1;
    if (section && ini_load(path, &f)) {
        s = find_section(&f, section);
        const char *k; size_t len;
        for (int i = s + 1, end = s < 0 ? 0 : section_end(&f, s); i < end; i++) {
            if (!entry(f.line[i], &k, &len)) continue;
            char *key = strndup(k, len), *v = value_of(f.line[i]);
            size_t n = strlen(key);
            while (n > 0 && isspace((unsigned char)key[n - 1])) key[--n] = 0;
            if (find_key(&f, s, key) == i) ent_attr(e, key, v); /* the first of equal keys */
            free(key); free(v);
        }
        ini_free(&f);
    }
    if (s < 0) ent_flag(e, "Section Not Found");
    free(path);
    return ent_done(e);
}

static ent *entry_ent(const char *name, const char *section, const char *valueName, const char *iniFile)
{
    ent *e = ent_new(name);
    ent_attr(e, "iniFile", iniFile);
    ent_attr(e, "section", section);
    ent_attr(e, "valueName", valueName);
    return e;
}

/* One entry: attribute "value"; reason ENTRY_NOT_FOUND when it is not there. */
EXPORT int mdl_GetIniFileEntry(const char *section, const char *valueName, const char *iniFile)
{
    ent *e = entry_ent("IniFileEntry", section, valueName, iniFile);
    char *v = lookup(iniFile, section, valueName);
    if (v) ent_attr(e, "value", v);
    else ent_flag(e, "ENTRY_NOT_FOUND");
    free(v);
    return ent_done(e);
}

/* One entry against the expected value (any case, as WinMapApi.CheckIniFileEntry compares):
 * "expectedValue", and "actualValue" with reason DIFFERENCES_FOUND when they differ;
 * reason ENTRY_NOT_FOUND when it is not there. */
EXPORT int mdl_CheckIniFileEntry(const char *section, const char *valueName, const char *expectedValue, const char *iniFile)
{
    ent *e = entry_ent("CheckIniFileEntry", section, valueName, iniFile);
    char *v = lookup(iniFile, section, valueName);
    ent_attr(e, "expectedValue", expectedValue);
    if (!v) ent_flag(e, "ENTRY_NOT_FOUND");
    else if (strcasecmp(v, expectedValue ? expectedValue : "") != 0) { ent_attr(e, "actualValue", v); ent_flag(e, "DIFFERENCES_FOUND"); }
    free(v);
    return ent_done(e);
}
