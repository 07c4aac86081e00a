/*
 * Declares the native functions the rest of Module1 calls through platform invoke, plus a block of
 * static fields pinned at fixed addresses. Most declarations bind C runtime functions for file
 * I/O, memory, strings, math, time and random numbers. Others bind a separate native library whose
 * routines take and return raw pointers to its own structures. Callers therefore run in unsafe
 * context and must keep every pointer valid for the length of each call. Handles returned by one
 * call, such as an _iobuf* from fopen or a BitBuffer* from BufferOpenWrite, are passed into later
 * calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

[SuppressUnmanagedCodeSecurity]
unsafe partial class Module1
{
    /// <summary>
    /// SuppressUnmanagedCodeSecurity on the class means calls through every declaration here skip
    /// the runtime's permission stack walk, on frameworks that perform one. fclose flushes and
    /// releases an _iobuf* from fopen or _wfopen, returning 0 on success and EOF on failure. The
    /// pointer must not be passed to any later call.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int fclose(_iobuf*  p0);
    /// <summary>
    /// Declarations for the separate native library mostly omit SetLastError, so
    /// Marshal.GetLastWin32Error read after them still holds the code left by an earlier call that
    /// did set it.
    /// </summary>
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint GetFiboFromStream(BitBuffer*  p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void rice_encoding(BitBuffer*  p0,  uint p1,  int  p2);
    /// <summary>
    /// floor rounds toward negative infinity, so floor(-2.5) is -3.0 while an (int) cast of -2.5
    /// gives -2.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern double floor( double  p0);
    /// <summary>
    /// fopen takes narrow, null-terminated path and mode strings, so callers pass byte buffers
    /// ending in 0. It returns null on failure; the reason is in the CRT errno, not in the Win32
    /// last error that SetLastError captures.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern _iobuf* fopen(sbyte*  p0,  sbyte* p1);
    /// <summary>
    /// Single-bit and flag results are declared as byte rather than bool, which avoids the
    /// runtime's default four-byte BOOL marshalling.
    /// </summary>
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern byte BufferGetBit(BitBuffer*  p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void WriteFiboToStream(BitBuffer*  p0,  uint  p1);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void BufferPutBit(BitBuffer*  p0,  byte   p1);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rice_decoding(BitBuffer*  p0,  int p1);
    /// <summary>
    /// __iob_func returns the CRT's standard stream array. Element 0 is stdin, 1 is stdout and 2 is
    /// stderr, so __iob_func() + 2 gives the stream to pass for stderr.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern _iobuf* __iob_func();
    /// <summary>
    /// malloc returns uninitialised memory, or null on failure. Memory from malloc or calloc must
    /// go back through this free from the same runtime, not through Marshal.FreeHGlobal. Byte
    /// counts are uint, so a caller converting from int or long must range-check first.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void* malloc( uint  p0);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void free(void*  p0);
    /// <summary>
    /// ceil rounds toward positive infinity: ceil(2.1) is 3.0 and ceil(-2.1) is -2.0.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern double ceil( double  p0);
    /// <summary>
    /// fputc and putc return the character written, or EOF (-1) on failure.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int fputc( int  p0,  _iobuf* p1);
    [DllImport("libifcoremd.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int _for_cpp_usr_ctl(int p0);
    /// <summary>
    /// memset uses only the low byte of its fill value, so passing 0x1FF fills with 0xFF bytes.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void* memset(void*  p0,  int  p1,  uint   p2);
    /// <summary>
    /// memcpy counts bytes, not elements: copying 10 uint values needs 40. The source and
    /// destination ranges must not overlap.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void* memcpy(void*  p0,  void*   p1,  uint   p2);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void* _getFiberPtrId();
    [DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void _amsg_exit(int p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void __security_init_cookie();
    /// <summary>
    /// Sleep takes milliseconds, and Sleep(0) only gives up the rest of the current time slice.
    /// Sleep and FreeConsole use StdCall, unlike the Cdecl declarations around them.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern void Sleep( uint  p0);
    /// <summary>
    /// Both overloads bind the same entry point name, and C# picks one by argument count. The
    /// string parameter is marshalled as a null-terminated ANSI copy by default.
    /// </summary>
    [DllImport("SyvaRix.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void ThrowModuleLoadException(string p0, Exception p1);
    [DllImport("SyvaRix.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void ThrowModuleLoadException(string p0);
    [DllImport("SyvaRix.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void ValidateLanguageSupport();
    [DllImport("SyvaRix.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);
    [DllImport("SyvaRix.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void RegisterModuleUninitializer(EventHandler p0);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void _cexit();
    /// <summary>
    /// A pointer stored through _encode_pointer must go through _decode_pointer before use. An
    /// encoded null is not zero, so tests for null compare against _encoded_null() instead.
    /// </summary>
    [DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void* _encode_pointer( void*  p0);
    [DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void* _decode_pointer( void*  p0);
    [DllImport("msvcr100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void* _encoded_null();
    [DllImport("vcruntime140d.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int __FrameUnwindFilter( _EXCEPTION_POINTERS*  p0);
    /// <summary>
    /// The @ lets the C# keyword new serve as the method name. The bound entry point is still named
    /// new.
    /// </summary>
    [DllImport("vcruntime140d.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void* @new( uint  p0);
    [DllImport("vcruntime140d.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int __CxxQueryExceptionSize();
    [DllImport("vcruntime140d.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int __CxxDetectRethrow( void*  p0);
    /// <summary>
    /// wcscpy copies through the terminator, so the destination needs room for wcslen(source) + 1
    /// chars.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern char* wcscpy(char*  p0,  char* p1);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern double PicEntropy(PicData*  p0);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void __CxxUnregisterExceptionObject( void*  p0,  int p1);
    [DllImport("vcruntime140d.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void delete(void*  p0);
    /// <summary>
    /// strcmp returns any negative, zero or positive value, so results are compared with 0, never
    /// with -1 or 1.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int strcmp(sbyte*  p0,  sbyte* p1);
    [DllImport("vcruntime140d.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int __CxxExceptionFilter( void*  p0,  void*  p1,  int  p2,  void*   p3);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern uint wcslen(char*  p0);
    /// <summary>
    /// FreeConsole returns nonzero on success. On failure, SetLastError lets
    /// Marshal.GetLastWin32Error report why.
    /// </summary>
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern int FreeConsole();
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int __CxxRegisterExceptionObject( void*  p0,  void* p1);
    /// <summary>
    /// atof returns 0.0 when no number can be parsed, the same result as for the text "0". atoi
    /// behaves the same way with 0.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern double atof(sbyte*  p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void freeParameter(PARAMETER*  p0);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int atoi(sbyte*  p0);
    /// <summary>
    /// strcpy does no bounds check, so the destination must hold strlen(source) + 1 bytes.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern sbyte* strcpy(sbyte*  p0,  sbyte* p1);
    /// <summary>
    /// pow works in double, so pow(2, 10) is 1024.0 and needs an explicit cast for integer use.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern double pow( double  p0,  double p1);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint GetNumColours(PicData*  p0,  uint* p1);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern double fabs( double p0);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern double sqrt( double p0);
    /// <summary>
    /// _CxxThrowException is declared StdCall. This convention must match the entry point exactly,
    /// or the stack is left unbalanced after the call.
    /// </summary>
    [DllImport("vcruntime140d.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern void _CxxThrowException( void*  p0,  _s__ThrowInfo* p1);
    /// <summary>
    /// _time64 returns seconds as a 64-bit value and also stores it through the pointer when that
    /// pointer is not null.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern long _time64(long*  p0);
    /// <summary>
    /// _localtime64 returns a tm owned by the CRT that the next call overwrites, so fields must be
    /// copied out first. tm_year counts from 1900 and tm_mon from 0.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern tm* _localtime64(long*  p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern PicData* DecodePic(_iobuf*  p0);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern sbyte* strrchr(sbyte*  p0,  int p1);
    /// <summary>
    /// MarshalAs U2 passes the char as one 16-bit code unit. wctomb returns the number of bytes
    /// written, or -1 when the character has no multibyte form.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int wctomb(sbyte*  p0,  [MarshalAs(UnmanagedType.U2)]char p1);
    /// <summary>
    /// wcstombs_s returns 0 on success and stores through its first argument the count converted,
    /// including the terminator. Its third argument is the destination size in bytes.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int wcstombs_s( uint*  p0,  sbyte*  p1,  uint  p2,  char*  p3,  uint p4);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern char* wcsrchr(char*  p0,  [MarshalAs(UnmanagedType.U2)]char p1);
    /// <summary>
    /// _wstat64i32 fills the struct and returns 0 on success, or -1 on failure such as a missing
    /// path.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int _wstat64i32(char*  p0,  _stat64i32* p1);
    /// <summary>
    /// _wfopen takes UTF-16 path and mode strings, each ending in a 0 char. It returns null on
    /// failure, like fopen.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern _iobuf* _wfopen(char*  p0,  char* p1);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void EncodePic(PicData*  p0,  _iobuf*  p1,  void*  p2,  AutoConfig*  p3,  ImageFeatures*  p4,  INTERMEDIATE_VALS*  p5,  BYTES_STRUC* p6);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern PicData* GetPicDataFromPNG_fast(_iobuf*  p0);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern double log( double p0);
    /// <summary>
    /// strlen excludes the terminator, so a copy needs strlen + 1 bytes.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern uint strlen(sbyte*  p0);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int putc( int  p0,  _iobuf* p1);
    [DllImport("SyvaRix.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    public static extern int PlaySoundW(char*  p0,  HINSTANCE__*  p1,  uint p2);
    /// <summary>
    /// newParameter takes the address of a PARAMETER* variable (&amp;p), while freeParameter takes
    /// the pointer itself.
    /// </summary>
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int newParameter(PARAMETER** p0,  uint    p1);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void heap_sort_ul(uint  p0,  uint*  p1,  uint*   p2);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern double exp( double p0);
    /// <summary>
    /// Thirteen arguments are matched purely by position and size, with no metadata check. Any
    /// change to their order or types must be mirrored exactly in the native signature.
    /// </summary>
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern byte find_colourspace4(IMAGEc*  p0,  uint*  p1,  uint*  p2,  uint*  p3,  uint  p4,  uint*  p5,  uint*  p6,  double*  p7,  uint  p8,  uint  p9,  uint  p10,  uint  p11,  byte p12);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint HowSynthetic(PicData*  p0,  uint* p1);
    /// <summary>
    /// labs is declared with int because long is 32 bits on Windows.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int labs( int p0);
    /// <summary>
    /// calloc allocates count times size bytes, zero-filled: calloc(10, 4) gives 40 zero bytes.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void* calloc( uint  p0,  uint p1);
    /// <summary>
    /// fgets reads at most p1 - 1 characters, stops after a newline and always writes a terminator.
    /// With a 256-byte buffer, a longer line arrives in 255-character pieces. It returns null at
    /// end of file or on error.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern sbyte* fgets(sbyte*  p0,  int  p1,  _iobuf* p2);
    /// <summary>
    /// fgetc returns int so that EOF (-1) stays distinct from a 0xFF byte (255).
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int fgetc(_iobuf*  p0);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int strncmp(sbyte*  p0,  sbyte*  p1,  uint p2);
    /// <summary>
    /// feof becomes nonzero only after a read has already hit the end. Testing it before reading
    /// gives one extra failed read.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int feof(_iobuf* p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void heap_sort_ull(uint  p0,  ulong*  p1,  uint*   p2);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern BitBuffer* BufferOpenWrite(_iobuf* p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void BufferClose(BitBuffer* p0);
    /// <summary>
    /// srand and rand share one CRT generator state. The same seed yields the same sequence, and
    /// rand returns 0 to RAND_MAX, which is 32767 in this runtime.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void srand( uint p0);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int rand();
    /// <summary>
    /// exit runs the C runtime's registered atexit handlers and then ends the whole process.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void exit( int p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int errmsg(int  p0,  sbyte*  p1,  sbyte*  p2,  int p3);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void heap_sort(uint  p0,  uint* p1);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern byte BufferGetByte(BitBuffer*  p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern ushort BufferGetWord(BitBuffer*  p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void BufferPutByte(BitBuffer*  p0,  byte  p1);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void BufferPutWord(BitBuffer*  p0,  ushort p1);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern void perror(sbyte* p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void free_vector(double**  p0);
    /// <summary>
    /// free_matrix and free_vector take the address of the variable holding what matrix or vector
    /// returned (&amp;m), one pointer level deeper than that result.
    /// </summary>
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void free_matrix(double***  p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern double** matrix(int  p0,  int p1);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern double* vector(int p0);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void HuffDecode(uint*  p0,  uint  p1,  BitBuffer* p2);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint ReadValFromStream(BitBuffer*  p0,  uint p1);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void WriteValToStream(BitBuffer*  p0,  uint  p1,  uint p2);
    [DllImport("SyvaRix.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void HuffEncode(uint*  p0,  uint  p1,  BitBuffer* p2);
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern double log10( double p0);
    /// <summary>
    /// clock returns processor ticks. The difference between two calls divided by CLOCKS_PER_SEC,
    /// 1000 in this runtime, gives seconds.
    /// </summary>
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern int clock();



    /// <summary>
    /// FixedAddressValueType keeps each static below at one address for its whole lifetime. A
    /// pointer taken to it, including one held by native code, therefore stays valid.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;

    /// <summary>
    /// Four fields share the Progress.State type, one each for vtables, native, per-process and
    /// per-app-domain state.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedVtables;

    [FixedAddressValueType]
    internal static bool isDefaultDomain;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedNative;

    [FixedAddressValueType]
    internal static int uninitialized;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedPerProcess;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedPerAppDomain;

    /// <summary>
    /// Stored separately from the two pointers below, this uint can only be kept in step with them
    /// by the code that updates them.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// The begin and end pointers bound a table of parameterless function pointers. The entry count
    /// is end - begin, since the arithmetic steps by one pointer size.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;

    [FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Held as an untyped pointer, so its meaning depends entirely on the native routines given its
    /// address.
    /// </summary>
    [FixedAddressValueType]
    internal static void* atExitLock;

    [FixedAddressValueType]
    internal static int atExitRefCount;
}
