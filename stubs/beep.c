/* Stand-in for the PC speaker's kernel32 Beep, which Mono cannot reach on Linux: it makes no
   sound and only waits the note's length, as the real call does. The program's config maps
   kernel32.dll's Beep here (dllmap). */
#include <unistd.h>

int Beep(int freq, int ms)
{
    (void)freq;
    usleep(ms * 1000);
    return 1;
}
