/* Stand-in for the native library that MainGame imports GetColorInd from, the one member it
   calls: it returns the whole number in SCREENSAVER_COLOR_IND, 0 when that is unset. */
#include <stdlib.h>

int GetColorInd(void)
{
    const char *value = getenv("SCREENSAVER_COLOR_IND");
    return value ? atoi(value) : 0;
}
