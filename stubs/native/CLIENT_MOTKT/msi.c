/* Stands in for client_motkt.dll's Windows Installer entries (WndInstallerApi): the ProductCode of an
 * .msi file, a property of a package, the installed product's information, the difference between a
 * package and the installed product, building an .msi from a profile; and GetProductName, the
 * ProductName of an executable's version resource. Windows Installer is a host these machines lack,
 * so the packages (and what of them is installed) are the data file $DE_MSI_DATA names (format in
 * sample.tsv beside this file), read afresh on every call; without a readable file there are none.
 * .msi paths match without regard to case, with \ and / alike. Out strings are written into the
 * caller's buffer of 100 chars (WndInstallerApi's StringBuffer(100)), "" when there is no answer.
 * Reasons: UNKNOWN_PACKAGE (no such .msi), UNKNOWN_PRODUCT (no such product code),
 * PRODUCT_NOT_INSTALLED, "differences found". */
#define _GNU_SOURCE
#include "native.h"
#include <ctype.h>
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/mman.h>
#include <sys/random.h>
#include <sys/stat.h>
#include <unistd.h>

#define OUT_LEN 100

typedef struct { char *name, *value; } prop;
typedef struct { char *path, *code; prop *p, *inst; int np, ninst; } package;
typedef struct { char *text; package *pk; int n; } packages;

static void *grow(void *p, int n, size_t size)
{
    if (n & (n - 1)) return p;
    p = realloc(p, (n ? 2 * n : 1) * size);
    if (!p) abort();
    return p;
}

/* Reads the data file into d; bad lines are reported on stderr and skipped. */
static void load(packages *d)
{
    memset(d, 0, sizeof *d);
    const char *path = getenv("DE_MSI_DATA");
    FILE *f = path && *path ? fopen(path, "r") : NULL;
    if (!f) return;
    size_t cap = 0;
    if (getdelim(&d->text, &cap, '\0', f) < 0) { fclose(f); return; }
    fclose(f);
    package *pk = NULL;
    int lineno = 0;
    for (char *rest = d->text, *line; (line = strsep(&rest, "\n")) != NULL;) {
        lineno++;
        line[strcspn(line, "\r")] = 0;
        if (!*line || *line == '#') continue;
        char *kind = strsep(&line, "\t"), *a = strsep(&line, "\t"), *b = line;
        if (!a || !b || !*a) { fprintf(stderr, "%s:%d: bad line\n", path, lineno); continue; }
        if (!strcmp(kind, "package")) {
            d->pk = grow(d->pk, d->n, sizeof *d->pk);
            pk = &d->pk[d->n++];
            memset(pk, 0, sizeof *pk);
            pk->path = a;
            pk->code = b;
        } else if (pk && !strcmp(kind, "property")) {
            pk->p = grow(pk->p, pk->np, sizeof *pk->p);
            pk->p[pk->np++] = (prop){ a, b };
        } else if (pk && !strcmp(kind, "installed")) {
            pk->inst = grow(pk->inst, pk->ninst, sizeof *pk->inst);
            pk->inst[pk->ninst++] = (prop){ a, b };
        } else
            fprintf(stderr, "%s:%d: bad line\n", path, lineno);
    }
}

static void unload(packages *d)
{
    for (int i = 0; i < d->n; i++) { free(d->pk[i].p); free(d->pk[i].inst); }
    free(d->pk);
    free(d->text);
}

static int same_path(const char *a, const char *b)
{
    for (; *a && *b; a++, b++) {
        char x = *a == '\\' ? '/' : tolower((unsigned char)*a), y = *b == '\\' ? '/' : tolower((unsigned char)*b);
        if (x != y) return 0;
    }
    return *a == *b;
}

static package *by_path(packages *d, const char *path)
{
    for (int i = 0; path && i < d->n; i++) if (same_path(d->pk[i].path, path)) return &d->pk[i];
    return NULL;
}

/* product codes ({GUID}) match without regard to case */
static package *by_code(packages *d, const char *code)
{
    for (int i = 0; code && i < d->n; i++) if (!strcasecmp(d->pk[i].code, code)) return &d->pk[i];
    return NULL;
}

static const char *value(prop *p, int n, const char *name)
{
    for (int i = 0; name && i < n; i++) if (!strcasecmp(p[i].name, name)) return p[i].value;
    return NULL;
}

/* true with the ProductCode of the package at msiPath in buf */
EXPORT int mkt_GetProductIDFromMSIFile(const char *msiPath, char *buf)
{
    packages d;
    load(&d);
    package *pk = by_path(&d, msiPath);
    int ok = pk && out_str(buf, OUT_LEN, pk->code) < OUT_LEN;
    if (!ok && buf) *buf = 0;
    unload(&d);
    return ok;
}

/* true with the value of the property (a row of the package's Property table) in buf */
EXPORT int mkt_GetProperty(const char *productCode, const char *property, char *buf)
{
    packages d;
    load(&d);
    package *pk = by_code(&d, productCode);
    const char *v = pk ? value(pk->p, pk->np, property) : NULL;
    int ok = v && out_str(buf, OUT_LEN, v) < OUT_LEN;
    if (!ok && buf) *buf = 0;
    unload(&d);
    return ok;
}

/* The installed product: ProductCode and the installed values as attributes; interesting when the
 * product is unknown or not installed. */
EXPORT int mkt_GetMSIFileInfo(const char *productCode)
{
    packages d;
    load(&d);
    package *pk = by_code(&d, productCode);
    ent *e = ent_new("ProductInformation");
    ent_attr(e, "ProductCode", productCode);
    if (!pk) ent_flag(e, "UNKNOWN_PRODUCT");
    else if (!pk->ninst) ent_flag(e, "PRODUCT_NOT_INSTALLED");
    for (int i = 0; pk && i < pk->ninst; i++) ent_attr(e, pk->inst[i].name, pk->inst[i].value);
    unload(&d);
    return ent_done(e);
}

/* The package (named by its .msi path or its ProductCode) against the installed product: a
 * Difference {property, package, installed} for each property whose installed value differs. */
EXPORT int mkt_MSICheckDifference(const char *msiPathOrCode)
{
    packages d;
    load(&d);
    package *pk = by_path(&d, msiPathOrCode);
    if (!pk) pk = by_code(&d, msiPathOrCode);
    ent *e = ent_new("ProductState");
    int diff = 0;
    if (!pk) ent_flag(e, "UNKNOWN_PACKAGE");
    else if (!pk->ninst) ent_flag(e, "PRODUCT_NOT_INSTALLED");
    else {
        ent_attr(e, "ProductCode", pk->code);
        for (int i = 0; i < pk->np; i++) {
            const char *inst = value(pk->inst, pk->ninst, pk->p[i].name);
            if (!inst || !strcmp(inst, pk->p[i].value)) continue;
            ent *c = ent_add(e, "Difference");
            ent_attr(c, "property", pk->p[i].name);
            ent_attr(c, "package", pk->p[i].value);
            ent_attr(c, "installed", inst);
            diff++;
        }
        if (diff) ent_flag(e, "differences found");
    }
    unload(&d);
    return ent_done(e);
}

/* Builds the package msiPath of a profile from the default package defaultMsiDb: writes the file
 * msiPath (a line naming the package; the data file holds what it is) and adds the package to the
 * data file, with the default's properties, ProductName the profile's name and a new ProductCode.
 * 0 when done; 1 when the default is no package of the data file or a file cannot be written. */
EXPORT int mkt_CreateMSIDB(const char *defaultMsiDb, const char *msiPath, const char *profileName)
{
    packages d;
    load(&d);
    package *def = by_path(&d, defaultMsiDb);
    unsigned char r[16];
    char code[40], *file = msiPath ? strdup(msiPath + (isalpha((unsigned char)msiPath[0]) && msiPath[1] == ':' ? 2 : 0)) : NULL;
    int rc = 1;
    if (def && file && *file && profileName && getrandom(r, sizeof r, 0) == sizeof r) {
        snprintf(code, sizeof code, "{%02X%02X%02X%02X-%02X%02X-%02X%02X-%02X%02X-%02X%02X%02X%02X%02X%02X}", r[0], r[1],
                 r[2], r[3], r[4], r[5], r[6], r[7], r[8], r[9], r[10], r[11], r[12], r[13], r[14], r[15]);
        for (char *q = file; *q; q++) if (*q == '\\') *q = '/';
        FILE *m = fopen(file, "w"), *f = m ? fopen(getenv("DE_MSI_DATA"), "a+") : NULL;
        if (f) {
            if (fseek(f, -1, SEEK_END) == 0 && fgetc(f) != '\n') fputc('\n', f);
            fprintf(m, "Windows Installer package %s of profile %s\n", code, profileName);
            fprintf(f, "package\t%s\t%s\nproperty\tProductName\t%s\n", msiPath, code, profileName);
            for (int i = 0; i < def->np; i++)
                if (strcasecmp(def->p[i].name, "ProductName"))
                    fprintf(f, "property\t%s\t%s\n", def->p[i].name, strcasecmp(def->p[i].name, "ProductCode") ? def->p[i].value : code);
            rc = fclose(f) != 0;
        }
        if (m && fclose(m) != 0) rc = 1;
    }
    free(file);
    unload(&d);
    return rc;
}

/* ---- GetProductName: the ProductName string of the version resource (StringFileInfo) of a PE file:
 * the UTF-16 key "ProductName", then its value after the padding to 4 bytes. ---- */
static void utf16_to_utf8(const unsigned char *s, const unsigned char *end, char *out, size_t n)
{
    size_t k = 0;
    for (; s + 1 < end; s += 2) {
        unsigned c = s[0] | s[1] << 8;
        if (!c) break;
        if (c >= 0xD800 && c < 0xE000) c = '?'; /* no surrogate pairs in a product name worth keeping */
        if (c < 0x80) { if (k + 1 >= n) break; out[k++] = c; }
        else if (c < 0x800) { if (k + 2 >= n) break; out[k++] = 0xC0 | c >> 6; out[k++] = 0x80 | (c & 0x3F); }
        else { if (k + 3 >= n) break; out[k++] = 0xE0 | c >> 12; out[k++] = 0x80 | (c >> 6 & 0x3F); out[k++] = 0x80 | (c & 0x3F); }
    }
    out[k] = 0;
}

/* true with the product name in buf; "" when the file has none */
EXPORT int GetProductName(const char *exePath, char *buf)
{
    char name[OUT_LEN * 3] = "";
    int ok = 0;
    if (buf) *buf = 0;
    int fd = exePath ? open(exePath, O_RDONLY) : -1;
    struct stat st;
    if (fd < 0) return 0;
    if (fstat(fd, &st) == 0 && S_ISREG(st.st_mode) && st.st_size > 64) {
        unsigned char *m = mmap(NULL, st.st_size, PROT_READ, MAP_PRIVATE, fd, 0);
        if (m != MAP_FAILED) {
            static const char key[] = "ProductName";
            unsigned char k16[2 * sizeof key];
            for (size_t i = 0; i < sizeof key; i++) { k16[2 * i] = key[i]; k16[2 * i + 1] = 0; }
            unsigned char *p = m[0] == 'M' && m[1] == 'Z' ? memmem(m, st.st_size, k16, sizeof k16) : NULL;
            if (p) {
                size_t at = (p - m) + sizeof k16;
                at = (at + 3) & ~(size_t)3;
                if (at < (size_t)st.st_size) {
                    utf16_to_utf8(m + at, m + st.st_size, name, sizeof name);
                    ok = *name && out_str(buf, OUT_LEN, name) < OUT_LEN;
                }
            }
            munmap(m, st.st_size);
        }
    }
    close(fd);
    return ok;
}
