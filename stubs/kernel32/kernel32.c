/* Stand-in for the parts of Windows' kernel32.dll that EntryProtect calls (not available here):
 * GetModuleHandle finds a library already loaded by its file name, LoadLibrary loads one by path,
 * and GetProcAddress looks an export up by ordinal N as the symbol "ordinal_N", the name under
 * which a stand-in library exports it. Failures set the Win32 error in errno, which Mono reads for
 * DllImports declared with SetLastError. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <link.h>
#include <stdio.h>
#include <string.h>

#define ERROR_MOD_NOT_FOUND 126
#define ERROR_PROC_NOT_FOUND 127

struct search { const char *name; const char *path; };

static int find_loaded(struct dl_phdr_info *info, size_t size, void *data)
{
    struct search *search = data;
    const char *slash = strrchr(info->dlpi_name, '/');
    const char *file = slash ? slash + 1 : info->dlpi_name;
    (void)size;
    if (*file != '\0' && strcasecmp(file, search->name) == 0) {
        search->path = info->dlpi_name;
        return 1;
    }
    return 0;
}

void *GetModuleHandle(const char *moduleName)
{
    struct search search = { moduleName, NULL };
    void *module = NULL;
    if (moduleName != NULL && dl_iterate_phdr(find_loaded, &search))
        module = dlopen(search.path, RTLD_NOW | RTLD_NOLOAD);
    if (module == NULL)
        errno = ERROR_MOD_NOT_FOUND;
    return module;
}

void *LoadLibrary(const char *fileName)
{
    void *module = dlopen(fileName, RTLD_NOW);
    if (module == NULL)
        errno = ERROR_MOD_NOT_FOUND;
    return module;
}

void *GetProcAddress(void *module, int ordinal)
{
    char symbol[32];
    void *procedure = NULL;
    if (module != NULL && ordinal > 0 && ordinal <= 0xFFFF) {
        snprintf(symbol, sizeof symbol, "ordinal_%d", ordinal);
        procedure = dlsym(module, symbol);
    }
    if (procedure == NULL)
        errno = ERROR_PROC_NOT_FOUND;
    return procedure;
}
