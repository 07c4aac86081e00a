// Types of the C runtime and of the native codec library that the bindings in Module1.cs only
// pass around by pointer: their contents are never read on the C# side.

/// <summary>The C runtime's FILE.</summary>
unsafe struct _iobuf
{
}
unsafe struct tm
{
}
unsafe struct _stat64i32
{
}
unsafe struct HINSTANCE__
{
}
unsafe struct _s__ThrowInfo
{
}
unsafe struct _EXCEPTION_POINTERS
{
}
unsafe struct PARAMETER
{
}
unsafe struct INTERMEDIATE_VALS
{
}
unsafe struct BYTES_STRUC
{
}
namespace CrtImplementationDetails { class Progress { public enum State { NotStarted, Started, Failed, Succeeded } } }
