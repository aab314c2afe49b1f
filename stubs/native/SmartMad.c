/* Stand-in for the SmartMad ad SDK (SmartMad.dll) that the unregistered copy calls through
 * src/SmartMad/SmartMad.cs. It starts no ad: each call prints one line to stderr and returns 0. */
#include <stdio.h>

typedef struct { int left, top, right, bottom; } Rect;
typedef void (*AdCallback)(void);

int SmartMadInit(const char *appId, int debug)
{
    fprintf(stderr, "ad stand-in: SmartMadInit %s debug=%d\n", appId ? appId : "", debug);
    return 0;
}

int SmartMadDeinit(void)
{
    fprintf(stderr, "ad stand-in: SmartMadDeinit\n");
    return 0;
}

int StartAd(const char *adId, void *parent, Rect rect, int seconds, int sizeType)
{
    fprintf(stderr, "ad stand-in: StartAd %s at (%d,%d)-(%d,%d) for %d s, size %d: no ad shown\n",
            adId ? adId : "", rect.left, rect.top, rect.right, rect.bottom, seconds, sizeType);
    return 0;
}

int EndAd(const char *adId)
{
    fprintf(stderr, "ad stand-in: EndAd %s\n", adId ? adId : "");
    return 0;
}

int SetCallbackAdFullScreenSkipped(AdCallback cb)
{
    fprintf(stderr, "ad stand-in: SetCallbackAdFullScreenSkipped\n");
    return 0;
}

int SetCallbackAdLoadSuccess(AdCallback cb)
{
    fprintf(stderr, "ad stand-in: SetCallbackAdLoadSuccess\n");
    return 0;
}

int SetCallbackAdLoadFailed(AdCallback cb)
{
    fprintf(stderr, "ad stand-in: SetCallbackAdLoadFailed\n");
    return 0;
}

int SetUserAge(unsigned int age)
{
    fprintf(stderr, "ad stand-in: SetUserAge %u\n", age);
    return 0;
}

int SetUserGender(char gender)
{
    fprintf(stderr, "ad stand-in: SetUserGender %c\n", gender);
    return 0;
}

int SetUserBrowser(const char *browser)
{
    fprintf(stderr, "ad stand-in: SetUserBrowser %s\n", browser ? browser : "");
    return 0;
}

int SetUserBackground(unsigned int rgb)
{
    fprintf(stderr, "ad stand-in: SetUserBackground %06x\n", rgb);
    return 0;
}
