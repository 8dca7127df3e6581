/*
 * Stand-in for the channels' native SDKs: the iOS app binary's entry points ("__Internal") and
 * YiJie's gangaOnlineUnityHelper. Built twice from this file, with LIBRARY naming the library.
 *
 * The adapters declare different signatures under the same entry names, so each entry point
 * takes the widest run of pointer-sized argument slots and hands its name and the slots to the
 * managed recorder (ChannelSDK), which reads them by the extern declaration of the type that the
 * host linked and records the call. Only the slots that declaration names are read.
 */
#include <stdint.h>
#include <string.h>

#define SLOTS 11

typedef intptr_t slot;
typedef intptr_t (*recorder_fn)(const char *library, const char *name, const slot *slots);

static recorder_fn recorder;

void SetRecorder(recorder_fn fn)
{
    recorder = fn;
}

static intptr_t record(const char *name, const slot *slots)
{
    return recorder ? recorder(LIBRARY, name, slots) : 0;
}

#define ENTRY(ret, name) \
    ret name(slot a0, slot a1, slot a2, slot a3, slot a4, slot a5, slot a6, slot a7, slot a8, slot a9, slot a10) \
    { \
        slot slots[SLOTS] = { a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10 }; \
        return (ret)record(#name, slots); \
    }

/* The iOS SDK. */
ENTRY(void, APPSInit)
ENTRY(void, APPSLogin)
ENTRY(void, APPSSubmitUserGameData)
ENTRY(void, APPSLogout)
ENTRY(void, APPSChoosePayWay)
ENTRY(int, APPIsPaying)
ENTRY(void, APPSPay)
ENTRY(void, APPSDownloadGame)

/* A device that limits ad tracking gives the all-zero id; the caller frees the copy. */
char *iOSgetIDFA(void)
{
    record("iOSgetIDFA", 0);
    return strdup("00000000-0000-0000-0000-000000000000");
}

/* YiJie's helper. */
ENTRY(void, setLoginListener)
ENTRY(void, login)
ENTRY(void, logout)
ENTRY(void, exit)
ENTRY(void, pay)
ENTRY(void, setRoleData)
ENTRY(void, setData)
