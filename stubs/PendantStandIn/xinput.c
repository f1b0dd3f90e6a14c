/* Stand-in for the XInput API of Windows (xinput1_4.dll, not on this machine): the two calls the pendant plug-in makes.
 * Gamepad slot N is the file N in XINPUT_STANDIN_DIR (default /tmp/xinput-standin), written by stubs/PendantStandIn:
 * "packet buttons left-trigger right-trigger lx ly rx ry vendor product". No file: no pad in that slot. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { unsigned short buttons; unsigned char lt, rt; short lx, ly, rx, ry; } gamepad_t;
typedef struct { unsigned int packet; gamepad_t pad; } state_t;
typedef struct { unsigned char type, subtype; unsigned short flags; gamepad_t pad; unsigned short lmotor, rmotor;
                 unsigned short vendor, product, version, unknown1; unsigned int unknown2; } caps_ex_t;

enum { ERROR_SUCCESS = 0, ERROR_DEVICE_NOT_CONNECTED = 1167 };

static int read_pad(int index, state_t *s, unsigned *vendor, unsigned *product) {
    char path[512]; FILE *f; unsigned packet, buttons, lt, rt; int lx, ly, rx, ry, n;
    const char *dir = getenv("XINPUT_STANDIN_DIR");
    snprintf(path, sizeof path, "%s/%d", dir ? dir : "/tmp/xinput-standin", index);
    if (!(f = fopen(path, "r"))) return 0;
    n = fscanf(f, "%u %u %u %u %d %d %d %d %u %u", &packet, &buttons, &lt, &rt, &lx, &ly, &rx, &ry, vendor, product);
    fclose(f);
    if (n != 10) return 0;
    s->packet = packet; s->pad.buttons = (unsigned short)buttons; s->pad.lt = (unsigned char)lt; s->pad.rt = (unsigned char)rt;
    s->pad.lx = (short)lx; s->pad.ly = (short)ly; s->pad.rx = (short)rx; s->pad.ry = (short)ry;
    return 1;
}

unsigned int XInputGetState(unsigned int index, state_t *state) {
    unsigned vendor, product;
    memset(state, 0, sizeof *state);
    return read_pad((int)index, state, &vendor, &product) ? ERROR_SUCCESS : ERROR_DEVICE_NOT_CONNECTED;
}

unsigned int XInputGetCapabilitiesEx(unsigned int one, unsigned int index, unsigned int flags, caps_ex_t *caps) {
    state_t s; unsigned vendor, product;
    (void)one; (void)flags;
    memset(caps, 0, sizeof *caps);
    if (!read_pad((int)index, &s, &vendor, &product)) return ERROR_DEVICE_NOT_CONNECTED;
    caps->type = 1; caps->subtype = 1; caps->vendor = (unsigned short)vendor; caps->product = (unsigned short)product;
    return ERROR_SUCCESS;
}
