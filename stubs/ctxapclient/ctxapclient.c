/* Stand-in for the app protection client library ctxapclient64.dll (not available here). It keeps
 * in memory what the calls set. The API key is a licence check: a key can be set, but none is ever
 * found valid, so every call that needs one fails with ERROR_ACCESS_DENIED. Errors are reported
 * through errno and Mono's mono_marshal_set_last_error, so that Marshal.GetLastWin32Error sees them
 * (Mono ignores SetLastError on delegates). Exports are found by ordinal as "ordinal_N". */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_PARAMETER 87
#define MAX_ENTRIES 64
#define ORDINAL(n, name) extern __typeof__(name) ordinal_##n __attribute__((alias(#name)));

typedef uint16_t wchar;
struct entry { wchar name[128]; uint64_t value; };
struct table { struct entry entries[MAX_ENTRIES]; int count; };

static int protection, scrambler, screenshots_disabled, snapshots_disabled, logging, no_swda;
static void *custom_icon;
static char *api_key;
static struct table module_flags, app_policies, app_info;

static int fail(int error)
{
    void (*set_last_error)(void) = (void (*)(void))dlsym(RTLD_DEFAULT, "mono_marshal_set_last_error");
    errno = error;
    if (set_last_error != NULL)
        set_last_error();
    return 0;
}

static int api_key_valid(void)
{
    return 0;
}

static struct entry *find(struct table *table, const wchar *name, int add)
{
    size_t length = 0;
    int i;
    while (name != NULL && name[length] != 0)
        length++;
    if (name == NULL || length >= 128)
        return NULL;
    for (i = 0; i < table->count; i++)
        if (memcmp(table->entries[i].name, name, (length + 1) * sizeof(wchar)) == 0)
            return &table->entries[i];
    if (!add || table->count == MAX_ENTRIES)
        return NULL;
    memset(&table->entries[table->count], 0, sizeof(struct entry));
    memcpy(table->entries[table->count].name, name, (length + 1) * sizeof(wchar));
    return &table->entries[table->count++];
}

static int set_bits(struct table *table, const wchar *name, uint64_t bits, int set)
{
    struct entry *entry;
    if (!api_key_valid())
        return fail(ERROR_ACCESS_DENIED);
    if ((entry = find(table, name, set)) == NULL)
        return set ? fail(ERROR_INVALID_PARAMETER) : 1;
    entry->value = set ? entry->value | bits : entry->value & ~bits;
    return 1;
}

static int set_flag(int *flag, int value)
{
    if (!api_key_valid())
        return fail(ERROR_ACCESS_DENIED);
    *flag = value != 0;
    return 1;
}

static int clear(struct table *table)
{
    if (!api_key_valid())
        return fail(ERROR_ACCESS_DENIED);
    table->count = 0;
    return 1;
}

int EPProtect(int enable, int showScrambler)
{
    return set_flag(&protection, enable) && set_flag(&scrambler, showScrambler);
}

int EPEnable(int enable) { return set_flag(&protection, enable); }
int EPIsEnabled(void) { return protection; }
int EPShowScrambler(int show) { return set_flag(&scrambler, show); }
int EPStartLogging(void) { return set_flag(&logging, 1); }
int EPStopLogging(void) { return set_flag(&logging, 0); }

int EPDisableScreenshots(int disableScreenshots, int disableSnapshots)
{
    return set_flag(&screenshots_disabled, disableScreenshots) && set_flag(&snapshots_disabled, disableSnapshots);
}

/* Module flags are kept per module name; the publisher is not part of the key. */
int EPSetModuleFlagW(uint32_t flag, const wchar *module, const wchar *publisher)
{
    (void)publisher;
    return set_bits(&module_flags, module, flag, 1);
}

int EPUnsetModuleFlagW(uint32_t flag, const wchar *module, const wchar *publisher)
{
    (void)publisher;
    return set_bits(&module_flags, module, flag, 0);
}

int EPSetLocalAPPPolicy(const wchar *container, uint64_t policies) { return set_bits(&app_policies, container, policies, 1); }
int EPUNSetLocalAPPPolicy(const wchar *container, uint64_t policies) { return set_bits(&app_policies, container, policies, 0); }
int EPClearLocalAPPPolicies(void) { return clear(&app_policies); }

/* Local app info is kept by app name. */
int EPSetLocalAPPInfo(const wchar *name, const wchar *path, const wchar *publisher,
                      const wchar *fileMin, const wchar *fileMax, const wchar *container)
{
    (void)path; (void)publisher; (void)fileMin; (void)fileMax; (void)container;
    return set_bits(&app_info, name, 1, 1);
}

int EPUNSetLocalAPPInfo(const wchar *name)
{
    struct entry *entry;
    if (!api_key_valid())
        return fail(ERROR_ACCESS_DENIED);
    if ((entry = find(&app_info, name, 0)) != NULL)
        *entry = app_info.entries[--app_info.count];
    return 1;
}

int EPClearLocalAPPInfo(void) { return clear(&app_info); }
int EPClearAllowList(void) { return clear(&module_flags); }

int EPGetVersion(wchar *buffer, int length)
{
    static const char version[] = "1.0.0-standin";
    int i;
    if (buffer == NULL || length < (int)sizeof version)
        return fail(ERROR_INVALID_PARAMETER);
    for (i = 0; i < (int)sizeof version; i++)
        buffer[i] = (wchar)version[i];
    return (int)sizeof version - 1;
}

/* Properties: 0 the custom tray icon (a handle), 4 the API key (ANSI text), 5 no SWDA (0 or 1). */
int EPSetProperty(uint32_t id, void *data)
{
    switch (id) {
    case 0:
        custom_icon = data;
        return 1;
    case 4:
        free(api_key);
        api_key = data != NULL ? strdup((const char *)data) : NULL;
        return 1;
    case 5:
        no_swda = data != NULL;
        return 1;
    default:
        return fail(ERROR_INVALID_PARAMETER);
    }
}

/* A key may be stored, but none is ever found valid. */
int EPIsApiKeySet(void) { return api_key != NULL && api_key_valid(); }

ORDINAL(1, EPProtect)
ORDINAL(2, EPEnable)
ORDINAL(3, EPIsEnabled)
ORDINAL(13, EPDisableScreenshots)
ORDINAL(19, EPGetVersion)
ORDINAL(20, EPStartLogging)
ORDINAL(21, EPStopLogging)
ORDINAL(24, EPShowScrambler)
ORDINAL(25, EPSetProperty)
ORDINAL(64, EPSetLocalAPPPolicy)
ORDINAL(65, EPUNSetLocalAPPPolicy)
ORDINAL(66, EPClearLocalAPPPolicies)
ORDINAL(67, EPSetLocalAPPInfo)
ORDINAL(68, EPUNSetLocalAPPInfo)
ORDINAL(69, EPClearLocalAPPInfo)
ORDINAL(71, EPSetModuleFlagW)
ORDINAL(73, EPUnsetModuleFlagW)
ORDINAL(75, EPClearAllowList)
ORDINAL(76, EPIsApiKeySet)
