/* Stand-in for the three Windows user32 calls MainForm.RemoveChildBorder makes (GetWindowLong,
   SetWindowLong, SetWindowPos), so Mono finds them on Linux. Window styles mean nothing to Mono's
   own window system: each handle's values are only kept, and SetWindowPos does nothing. */
#include <stddef.h>

#define SLOTS 256

static struct { void *hwnd; int index; int value; } slots[SLOTS];
static int used;

static int find(void *hwnd, int index)
{
    for (int i = 0; i < used; i++)
        if (slots[i].hwnd == hwnd && slots[i].index == index) return i;
    return -1;
}

int GetWindowLong(void *hwnd, int index)
{
    int i = find(hwnd, index);
    return i < 0 ? 0 : slots[i].value;
}

/* Returns the previous value, as the Windows call does. When the table is full, the first slot
   is reused. */
int SetWindowLong(void *hwnd, int index, int value)
{
    int i = find(hwnd, index), old = 0;
    if (i < 0) {
        i = used < SLOTS ? used++ : 0;
        slots[i].hwnd = hwnd;
        slots[i].index = index;
    } else {
        old = slots[i].value;
    }
    slots[i].value = value;
    return old;
}

int SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, unsigned flags)
{
    (void) hwnd; (void) after; (void) x; (void) y; (void) cx; (void) cy; (void) flags;
    return 1;
}
