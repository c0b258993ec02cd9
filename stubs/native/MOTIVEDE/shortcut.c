/* Stands in for motivede.dll's shortcut entries (FileApi): the properties of a Windows shortcut
 * (.lnk, read in the MS-SHLLINK format), and the check of the start menu links. On Linux the start
 * menu is the freedesktop menu (.desktop files in /usr/share/applications and
 * ~/.local/share/applications, or $DE_STARTMENU); a link is broken when its target (.lnk target, or a .desktop TryExec/Exec program) is missing. */
#define _GNU_SOURCE
#include "native.h"
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

static uint32_t u32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static unsigned u16(const unsigned char *p) { return p[0] | p[1] << 8; }

/* n UTF-16LE (wide) or Latin-1 chars at p -> UTF-8 (malloc'd) */
static char *text(const unsigned char *p, size_t n, int wide)
{
    char *s = malloc(4 * n + 1), *o = s;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = wide ? u16(p + 2 * i) : p[i];
        if (wide && c >= 0xD800 && c < 0xDC00 && i + 1 < n) { c = 0x10000 + ((c - 0xD800) << 10) + (u16(p + 2 * ++i) - 0xDC00); }
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 63); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 63); *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
    }
    *o = 0;
    return s;
}

static char *unix_path(const char *w)
{
    const char *p = w;
    if (p[0] && p[1] == ':') p += 2;
    char *s = strdup(p);
    for (char *q = s; *q; q++) if (*q == '\\') *q = '/';
    return s;
}

static int exists(const char *path) { struct stat st; return *path && stat(path, &st) == 0; }

/* Reads a .lnk into e; returns its target ("" when it names none) or NULL when not a shortcut. */
static char *read_lnk(const char *path, ent *e)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    unsigned char *b = calloc(1, (1 << 20) + 2); /* the 2 spare NULs end any string left open */
    size_t n = fread(b, 1, 1 << 20, f), at = 0x4C;
    fclose(f);
    if (n < 0x4C || u32(b) != 0x4C) { free(b); return NULL; }
    uint32_t flags = u32(b + 0x14);
    int wide = (flags & 0x80) != 0;
    char *target = strdup("");
    static const char *show[] = { [1] = "normal", [3] = "maximized", [7] = "minimized" };
    unsigned sc = u32(b + 0x3C);
    ent_attrf(e, "showCommand", "%s", sc < 8 && show[sc] ? show[sc] : "normal");
    ent_attrf(e, "iconIndex", "%d", (int)u32(b + 0x38));
    if (flags & 1) { if (at + 2 > n) goto bad; at += 2 + u16(b + at); }
    if (flags & 2) {
        if (at + 28 > n) goto bad;
        const unsigned char *li = b + at;
        uint32_t size = u32(li), hdr = u32(li + 4), lflags = u32(li + 8);
        if (at + size > n || size < 28 || u32(li + 16) >= size || u32(li + 20) >= size || u32(li + 24) >= size
            || (hdr >= 0x24 && u32(li + 28) >= size)) goto bad;
        if (lflags & 1) {
            char *t;
            if (hdr >= 0x24 && u32(li + 28)) { /* the Unicode copies */
                const unsigned char *w = li + u32(li + 28); size_t k = 0;
                while (w + 2 * k + 1 < b + n && u16(w + 2 * k)) k++;
                t = text(w, k, 1);
            } else t = strdup((const char *)li + u32(li + 16));
            const char *suffix = (const char *)li + u32(li + 24);
            free(target);
            if (asprintf(&target, "%s%s", t, u32(li + 24) ? suffix : "") < 0) target = strdup(t);
            free(t);
        } else if (lflags & 2) { /* network share: NetName */
            const unsigned char *cn = li + u32(li + 20);
            if (u32(li + 20) + 12 > size || u32(li + 20) + u32(cn + 8) >= size) goto bad;
            free(target);
            if (asprintf(&target, "%s\\%s", cn + u32(cn + 8), (const char *)li + u32(li + 24)) < 0) target = strdup("");
        }
        at += size;
    }
    static const char *names[] = { "description", "relativePath", "workingDirectory", "arguments", "iconLocation" };
    for (int i = 0; i < 5; i++) {
        if (!(flags & (4u << i))) continue;
        if (at + 2 > n) goto bad;
        size_t k = u16(b + at);
        if (at + 2 + k * (wide ? 2 : 1) > n) goto bad;
        char *s = text(b + at + 2, k, wide);
        ent_attr(e, names[i], s);
        if (i == 1 && !*target) { free(target); target = strdup(s); }
        free(s);
        at += 2 + k * (wide ? 2 : 1);
    }
    ent_attr(e, "target", target);
    free(b);
    return target;
bad:
    free(target);
    free(b);
    return NULL;
}

EXPORT int mdl_getShortcutProperties(const char *p)
{
    char *path = unix_path(p ? p : "");
    ent *e = ent_new("GetShortcutProperties");
    ent_attr(e, "path", path);
    char *t = NULL;
    if (!exists(path)) ent_flag(e, "FILE_NOT_FOUND");
    else if (!(t = read_lnk(path, e))) ent_flag(e, "INVALID_FILE");
    else {
        char *u = unix_path(t);
        ent_attr(e, "targetFound", exists(u) ? "YES" : "NO");
        free(u);
    }
    free(t); free(path);
    return ent_done(e);
}

/* The program of a .desktop file (TryExec, else Exec's first word), found on PATH if bare. */
static char *desktop_target(const char *path, ent *e)
{
    FILE *f = fopen(path, "r");
    char line[4096], exec[4096] = "", tryexec[4096] = "";
    int in_entry = 0;
    while (f && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '[') in_entry = !strcmp(line, "[Desktop Entry]");
        else if (in_entry && !strncmp(line, "Exec=", 5) && !*exec) snprintf(exec, sizeof exec, "%s", line + 5);
        else if (in_entry && !strncmp(line, "TryExec=", 8)) snprintf(tryexec, sizeof tryexec, "%s", line + 8);
        else if (in_entry && !strncmp(line, "Name=", 5)) ent_attr(e, "description", line + 5);
        else if (in_entry && !strncmp(line, "Type=Link", 9)) { if (f) fclose(f); return strdup(""); }
    }
    if (f) fclose(f);
    ent_attr(e, "command", exec);
    char *prog = *tryexec ? tryexec : exec;
    if (*prog == '"') { prog++; prog[strcspn(prog, "\"")] = 0; } else prog[strcspn(prog, " \t")] = 0;
    if (!*prog || strchr(prog, '/')) return strdup(prog);
    const char *env = getenv("PATH");
    for (const char *d = env ? env : "/usr/bin:/bin"; *d; d += *d == ':') {
        size_t k = strcspn(d, ":");
        char *c;
        if (asprintf(&c, "%.*s/%s", (int)k, d, prog) >= 0) { if (access(c, X_OK) == 0) return c; free(c); }
        d += k;
    }
    return strdup(prog); /* not on PATH: reported missing */
}

/* Adds a Link child for each .lnk / .desktop file under dir (subfolders too, as in Start Menu\Programs). */
static void scan(ent *e, const char *dir, int *total, int *broken, int depth)
{
    DIR *d = opendir(dir);
    struct dirent *de;
    while (d && (de = readdir(d))) {
        char *p; struct stat st;
        if (de->d_name[0] == '.' || asprintf(&p, "%s/%s", dir, de->d_name) < 0) continue;
        size_t k = strlen(de->d_name);
        int lnk = k > 4 && !strcasecmp(de->d_name + k - 4, ".lnk"), desk = k > 8 && !strcmp(de->d_name + k - 8, ".desktop");
        if (stat(p, &st) == 0 && S_ISDIR(st.st_mode)) { if (depth < 16) scan(e, p, total, broken, depth + 1); }
        else if (lnk || desk) {
            ent *l = ent_add(e, "Link");
            ent_attr(l, "path", p);
            char *t = lnk ? read_lnk(p, l) : desktop_target(p, l);
            char *u = t ? unix_path(t) : NULL;
            if (desk) ent_attr(l, "target", t ? t : "");
            ++*total;
            if (!t) { ent_flag(l, "INVALID_FILE"); ++*broken; }
            else if (*u && !exists(u)) { ent_flag(l, "LINK_TARGET_NOT_FOUND"); ++*broken; }
            free(t); free(u);
        }
        free(p);
    }
    if (d) closedir(d);
}

/* Checks every link in the folders (':'-separated); broken ones make the result interesting. */
static int check_links(const char *name, const char *dirs)
{
    ent *e = ent_new(name);
    int broken = 0, total = 0;
    char *list = strdup(dirs), *save;
    for (char *dir = strtok_r(list, ":", &save); dir; dir = strtok_r(NULL, ":", &save)) scan(e, dir, &total, &broken, 0);
    free(list);
    ent_attrf(e, "links", "%d", total);
    ent_attrf(e, "brokenLinks", "%d", broken);
    if (broken) ent_flag(e, "BROKEN_LINKS_FOUND");
    return ent_done(e);
}

static char *folders(const char *envname, const char *dflt)
{
    const char *v = getenv(envname), *home = getenv("HOME");
    char *s;
    if (v && *v) return strdup(v);
    if (asprintf(&s, dflt, home ? home : "/root") < 0) return strdup("");
    return s;
}

EXPORT int mdl_CheckStartMenuLinks(void)
{
    char *d = folders("DE_STARTMENU", "/usr/share/applications:%s/.local/share/applications");
    int r = check_links("StartMenuLinks", d);
    free(d);
    return r;
}
