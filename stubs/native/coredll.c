/* Stand-in for the device sound of Windows CE (coredll.dll PlaySound), reached through
 * src/utils/SoundHelper.cs when a notification sound is set. It plays nothing: it logs the
 * file name it would play to stderr and returns 1 (success). */
#include <stdio.h>

int PlaySound(const char *sound, void *module, int flags)
{
    fprintf(stderr, "sound stand-in: PlaySound %s flags=0x%x\n", sound ? sound : "(null)", flags);
    return 1;
}
