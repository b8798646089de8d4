/*
 * Stand-in for MONI_dlopen.so, the Linux helper through which CDynamicLoadHelper loads,
 * binds and frees the per-instance library copies.
 */
#include <dlfcn.h>

void *LoadLibrary(const char *path)
{
    return dlopen(path, RTLD_NOW | RTLD_LOCAL);
}

void *GetProcAddress(void *h, const char *name)
{
    return dlsym(h, name);
}

int FreeLibrary(void *h)
{
    return dlclose(h) == 0 ? 1 : 0;
}
