/* Stand-in support shared by the native libraries (MOTIVEDE, KERNEL32, ...): the result trees the
 * C# side walks with 32-bit pointers (NativeEntity, MotEntityAttribute), built in memory below 2 GiB,
 * and Windows-style output buffers. Linked into every lib<NAME>.so. */
#ifndef DE_NATIVE_H
#define DE_NATIVE_H
#include <stddef.h>
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))

/* What com.peltevik.api.NativeEntity+NativeEntityHelper reads (Sequential, Pack=8): five I4 fields,
 * the two 32-bit pointers among them, then two LPStr (UTF-8 char*, pointer-sized) fields. */
typedef struct {
    int32_t numAttributes, numEntities, isInteresting;
    uint32_t attributes; /* -> uint32_t[] of MotEntityAttr*, 0-terminated */
    uint32_t entities;   /* -> uint32_t[] of NativeEntity*, 0-terminated */
    char *name, *reason;
} NativeEntity;

/* MotEntityAttribute+MotEntityAttributeHelper: two LPStr fields. */
typedef struct { char *name, *value; } MotEntityAttr;

/* Builder: an entity tree in ordinary memory, laid out below 2 GiB by ent_done. */
typedef struct ent ent;
ent *ent_new(const char *name);
ent *ent_add(ent *parent, const char *name);                 /* new child entity */
void ent_attr(ent *e, const char *name, const char *value);  /* value NULL = "" */
void ent_attrf(ent *e, const char *name, const char *fmt, ...) __attribute__((format(printf, 3, 4)));
void ent_flag(ent *e, const char *reason);                   /* isInteresting = 1 with a reason */
int ent_done(ent *e);          /* lays the tree out low, frees the builder, returns its 32-bit address */
void low_free_tree(int p);     /* mdl_FreeEntity */

/* Copies s into a Windows-style out buffer of len chars: returns strlen(s) when it fits, else the
 * size needed (with the NUL) and leaves buf alone, as GetCurrentDirectory and friends do. */
int out_str(char *buf, int len, const char *s);

#endif
