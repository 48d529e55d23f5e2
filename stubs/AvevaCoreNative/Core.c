/* Stand-in of the CAD host's native Core.dll (not the host): the one entry point 012's CurrentElement calls,
   DB_Element::elGoto, which makes the element behind the pointer the host's internal current element. The
   pointer is the host stand-in's element (DbElement.CoreValue); elGoto hands it back to the stand-in through
   the function it registered (coreSetGoto), which makes that element current. The host's decorated names of
   the entry point (32 and 64 bits) hold characters an ELF symbol cannot have: Dravarix.Core.dll.config maps
   them to elGoto32 and elGoto64 here. Built by the host stand-in's project (AvevaCoreNative.targets). */

#if defined(__i386__)
#define THISCALL __attribute__((thiscall))
#else
#define THISCALL
#endif

typedef unsigned char (*goto_function)(const void *element);

static goto_function go_to;

void coreSetGoto(goto_function function)
{
    go_to = function;
}

static unsigned char element_goto(const void *element)
{
    return element != 0 && go_to != 0 && go_to(element);
}

unsigned char THISCALL elGoto32(const void *element)
{
    return element_goto(element);
}

unsigned char elGoto64(const void *element)
{
    return element_goto(element);
}
