/* Stand-in for the device's aygshell.dll SndPlaySync (its sound player): says what it would play. */
#include <stdio.h>

void *SndPlaySync(const char *path, unsigned int flags)
{
    long n = -1;
    FILE *f = fopen(path, "rb");
    if (f) {
        fseek(f, 0, SEEK_END);
        n = ftell(f);
        fclose(f);
    }
    printf("SndPlaySync: %s (%ld bytes)\n", path, n);
    fflush(stdout);
    return 0;
}
