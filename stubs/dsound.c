/* Stand-in for Windows' DirectSound (dsound.dll) and the one user32.dll call that NAudio's DirectSoundOut makes,
   for Mono on machines without them. DirectSoundCreate hands out a device whose buffers take the samples into memory
   of their own. No position notification ever fires, so NAudio's player stops by itself when its wait times out.
   Mono calls these objects through their tables: slots 0-2 are IUnknown's, each method takes the object first. */
#include <stdint.h>

#define BUFFER_BYTES 65536
typedef struct { void **table; } object;
static object device, buffer, notify;
static char samples[BUFFER_BYTES];

static int ok(void) { return 0; }
static int count(object *self) { return 1; }
static int query(object *self, const uint32_t *iid, object **out)
{
    *out = iid[0] == 0xb0210783 ? &notify : self; /* IDirectSoundNotify, else the object itself */
    return 0;
}
static int create_buffer(object *self, void *description, object **out, void *outer) { *out = &buffer; return 0; }
static int buffer_caps(object *self, int32_t *caps) { caps[2] = BUFFER_BYTES; return 0; }
static int status(object *self, uint32_t *out) { *out = 0; return 0; }
static int lock(object *self, int32_t offset, uint32_t bytes, void **audio1, int32_t *bytes1, void **audio2,
    int32_t *bytes2, uint32_t flags)
{
    *audio1 = samples + offset;
    *bytes1 = bytes;
    *audio2 = 0;
    *bytes2 = 0;
    return 0;
}

#define IUNKNOWN (void *)query, (void *)count, (void *)count
static void *device_table[11] = { IUNKNOWN, (void *)create_buffer, ok, ok, ok, ok, ok, ok, ok };
static void *buffer_table[21] = { IUNKNOWN, (void *)buffer_caps, ok, ok, ok, ok, ok, (void *)status, ok,
    (void *)lock, ok, ok, ok, ok, ok, ok, ok, ok, ok };
static void *notify_table[4] = { IUNKNOWN, ok };
static object device = { device_table }, buffer = { buffer_table }, notify = { notify_table };

void DirectSoundCreate(void *guid, object **out, void *outer) { *out = &device; }
void *GetDesktopWindow(void) { return 0; }
