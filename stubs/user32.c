/*
 * Stand-in for the few user32.dll functions that Form1 calls, for running the program under
 * Mono where there is no Windows. It is built by TextEditor.csproj into libuser32.so, to which
 * App.config maps both "user32.dll" and "User32.dll".
 *
 * - SetClipboardViewer joins no chain: there is no next viewer, so it returns 0.
 * - ChangeClipboardChain has no chain to leave and returns true.
 * - SendMessage answers TCM_HITTEST from the tab control itself, through Mono's embedding API
 *   (exported by the mono executable that runs the program): Control.FromHandle(hwnd), then
 *   TabControl.TabCount and GetTabRect(i). Any other message returns 0.
 */
#include <stddef.h>

typedef struct _MonoImage MonoImage;
typedef struct _MonoClass MonoClass;
typedef struct _MonoMethod MonoMethod;
typedef struct _MonoObject MonoObject;

extern MonoImage *mono_image_loaded(const char *name);
extern MonoClass *mono_class_from_name(MonoImage *image, const char *name_space, const char *name);
extern MonoMethod *mono_class_get_method_from_name(MonoClass *klass, const char *name, int param_count);
extern MonoObject *mono_runtime_invoke(MonoMethod *method, void *obj, void **params, MonoObject **exc);
extern void *mono_object_unbox(MonoObject *obj);

#define TCM_HITTEST 0x130D
#define TCHT_NOWHERE 0x0001
#define TCHT_ONITEM 0x0006

typedef struct { int x, y; unsigned int flags; } TCHITTESTINFO;
typedef struct { int x, y, width, height; } RECT_XYWH;

int SetClipboardViewer(int hWndNewViewer)
{
    return 0;
}

int ChangeClipboardChain(void *hWndRemove, void *hWndNewNext)
{
    return 1;
}

static MonoObject *invoke(MonoClass *klass, const char *name, int count, void *obj, void **args)
{
    MonoObject *exc = NULL;
    MonoMethod *method = mono_class_get_method_from_name(klass, name, count);
    MonoObject *result = method ? mono_runtime_invoke(method, obj, args, &exc) : NULL;
    return exc ? NULL : result;
}

/* The index of the tab whose rectangle holds the point, or -1. */
static int hit_test(void *hwnd, TCHITTESTINFO *info)
{
    MonoImage *forms = mono_image_loaded("System.Windows.Forms");
    MonoClass *control = forms ? mono_class_from_name(forms, "System.Windows.Forms", "Control") : NULL;
    MonoClass *tabs = forms ? mono_class_from_name(forms, "System.Windows.Forms", "TabControl") : NULL;
    void *args[1] = { &hwnd };
    MonoObject *tabControl = control && tabs ? invoke(control, "FromHandle", 1, NULL, args) : NULL;
    MonoObject *count = tabControl ? invoke(tabs, "get_TabCount", 0, tabControl, NULL) : NULL;
    int n = count ? *(int *)mono_object_unbox(count) : 0;
    for (int i = 0; i < n; i++) {
        args[0] = &i;
        MonoObject *boxed = invoke(tabs, "GetTabRect", 1, tabControl, args);
        RECT_XYWH *r = boxed ? mono_object_unbox(boxed) : NULL;
        if (r && info->x >= r->x && info->x < r->x + r->width && info->y >= r->y && info->y < r->y + r->height) {
            info->flags = TCHT_ONITEM;
            return i;
        }
    }
    info->flags = TCHT_NOWHERE;
    return -1;
}

int SendMessage(void *hwnd, int msg, void *wParam, void *lParam)
{
    if (msg == TCM_HITTEST && lParam != NULL) {
        return hit_test(hwnd, (TCHITTESTINFO *)lParam);
    }
    return 0;
}
