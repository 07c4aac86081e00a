/*
 * Stand-in for SyvaRix.dll, the native codec library that galrevo calls and that cannot be had.
 * Built with the program into libSyvaRix.so, which Mono loads for DllImport("SyvaRix.dll").
 * It holds only the members the program calls:
 *  - the bit buffer over a C stream (BufferOpenWrite, BufferPutBit, BufferGetBit, BufferClose)
 *    and the Fibonacci code of a value (WriteFiboToStream, GetFiboFromStream);
 *  - GetPicDataFromPNG_fast (PNG through libpng), GetNumColours;
 *  - EncodePic, which does not compress: it writes the picture's geometry, the chosen coding
 *    method, RCT code and prediction mode, the external prediction's choice when there is one,
 *    then every sample, each as a Fibonacci code.
 * The structs below are declared the same way on the C# side (src/PicData.cs, src/BitBuffer.cs,
 * the head of src/AutoConfig.cs, src/ExternalPredictionParams.cs).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <png.h>

typedef struct
{
	FILE *file;
	unsigned int bits;     /* bits collected (writing) or the byte being read */
	int bitCount;          /* number of bits in bits */
	int writing;           /* set by the first BufferPutBit */
} BitBuffer;

typedef struct
{
	unsigned int width, height, numChannels, bitperchan, size, cpal, zdimStart, palSize;
	unsigned int *data;    /* planes one after another: channel * size + y * width + x */
	unsigned char *palette; /* palSize RGB triples of a colour-mapped picture */
} PicData;

#define cpalColorMap 1

/* the head of AutoConfig, whose offsets are fixed (src/AutoConfig.cs) */
typedef struct
{
	int compressionMode;                 /* 0 */
	int HXCtolAuto;                      /* 4 */
	unsigned int maxTileWidth;           /* 8 */
	int histogramType;                   /* 12 */
	int tableCoder;                      /* 16 */
	unsigned char rct_auto_pred_mode;    /* 20 */
	unsigned char rct_auto_pred_table;   /* 21 */
} AutoConfig;

/* what the external prediction dialog hands on (src/ExternalPredictionParams.cs) */
typedef struct
{
	unsigned char pred[6];               /* use flags: MED, Paeth, Linear, GAP, CoBALP, TM */
	unsigned char bias[6];               /* bias flags, same order */
	unsigned int bw, bh, cxPx, cxGrad, sigma;
	unsigned int mode;                   /* 0 block, 1 mean, 2 context */
	const char *ctxfile;                 /* NULL unless the context file box is checked */
} ExternalPredictionParams;

/* Binds a buffer to a stream opened "wb" or "rb"; the stream is read or written MSB first. */
BitBuffer *BufferOpenWrite(FILE *file)
{
	BitBuffer *bb = calloc(1, sizeof(BitBuffer));
	bb->file = file;
	return bb;
}

void BufferPutBit(BitBuffer *bb, unsigned char bit)
{
	bb->writing = 1;
	bb->bits = (bb->bits << 1) | (bit & 1);
	if (++bb->bitCount == 8)
	{
		fputc((int)bb->bits, bb->file);
		bb->bits = 0;
		bb->bitCount = 0;
	}
}

/* Past the end of the stream every bit reads as 1. */
unsigned char BufferGetBit(BitBuffer *bb)
{
	if (bb->bitCount == 0)
	{
		bb->bits = (unsigned int)fgetc(bb->file) & 0xFF;
		bb->bitCount = 8;
	}
	bb->bitCount--;
	return (unsigned char)((bb->bits >> bb->bitCount) & 1);
}

/* Writes out a partly filled byte (padded with 0 bits) and frees the buffer; the stream stays open. */
void BufferClose(BitBuffer *bb)
{
	if (bb->writing && bb->bitCount > 0)
		fputc((int)(bb->bits << (8 - bb->bitCount)), bb->file);
	free(bb);
}

#define NUM_FIBO 50

/* 1, 2, 3, 5, 8, ...: enough terms for value + 1 up to 2^32 */
static unsigned long long fibo(int i)
{
	unsigned long long a = 1, b = 2, t;
	while (i-- > 0) { t = a + b; a = b; b = t; }
	return a;
}

/* Zeckendorf digits of value + 1, smallest term first, then a closing 1: the code ends in "11". */
void WriteFiboToStream(BitBuffer *bb, unsigned int value)
{
	unsigned long long n = (unsigned long long)value + 1;
	unsigned char digit[NUM_FIBO];
	int i, k = 0;

	while (fibo(k + 1) <= n) k++;
	for (i = k; i >= 0; i--)
	{
		digit[i] = fibo(i) <= n;
		if (digit[i]) n -= fibo(i);
	}
	for (i = 0; i <= k; i++) BufferPutBit(bb, digit[i]);
	BufferPutBit(bb, 1);
}

unsigned int GetFiboFromStream(BitBuffer *bb)
{
	unsigned long long n = 0;
	unsigned char bit, last = 0;
	int i;

	for (i = 0; i < NUM_FIBO; i++)
	{
		bit = BufferGetBit(bb);
		if (bit && last) break;
		if (bit) n += fibo(i);
		last = bit;
	}
	return (unsigned int)(n - 1);
}

/*
 * Reads a PNG picture: grey, grey+alpha, RGB, RGBA with 1 to 16 bits per sample, each sample as
 * stored. A palette picture becomes colour-mapped (one channel of indices, cpal = cpalColorMap,
 * the palette kept as RGB triples). Returns NULL for a file that is not a PNG or cannot be read.
 */
PicData *GetPicDataFromPNG_fast(FILE *file)
{
	png_structp png;
	png_infop info;
	png_bytep *volatile rows = NULL;
	png_bytep volatile pixels = NULL;
	png_colorp pal;
	unsigned char sig[8];
	PicData *volatile pd = NULL;
	unsigned int x, y, c, rowbytes, bytes;
	int numPal;

	if (fread(sig, 1, 8, file) != 8 || png_sig_cmp(sig, 0, 8)) return NULL;

	png = png_create_read_struct(PNG_LIBPNG_VER_STRING, NULL, NULL, NULL);
	info = png_create_info_struct(png);
	if (setjmp(png_jmpbuf(png)))
	{
		png_destroy_read_struct(&png, &info, NULL);
		free(rows);
		free(pixels);
		if (pd) { free(pd->data); free(pd->palette); free(pd); }
		return NULL;
	}
	png_init_io(png, file);
	png_set_sig_bytes(png, 8);
	png_read_info(png, info);
	pd = calloc(1, sizeof(PicData));
	pd->bitperchan = png_get_bit_depth(png, info); /* as stored: packing below only spreads 1, 2, 4 bits into bytes */
	png_set_packing(png);
	png_set_interlace_handling(png);
	png_read_update_info(png, info);

	pd->width = png_get_image_width(png, info);
	pd->height = png_get_image_height(png, info);
	pd->numChannels = png_get_channels(png, info);
	pd->size = pd->width * pd->height;
	if (png_get_color_type(png, info) == PNG_COLOR_TYPE_PALETTE)
	{
		png_get_PLTE(png, info, &pal, &numPal);
		pd->cpal = cpalColorMap;
		pd->palSize = (unsigned int)numPal;
		pd->palette = malloc(3 * pd->palSize);
		for (c = 0; c < pd->palSize; c++)
		{
			pd->palette[3 * c] = pal[c].red;
			pd->palette[3 * c + 1] = pal[c].green;
			pd->palette[3 * c + 2] = pal[c].blue;
		}
	}

	rowbytes = (unsigned int)png_get_rowbytes(png, info);
	pixels = malloc((size_t)rowbytes * pd->height);
	rows = malloc(pd->height * sizeof(png_bytep));
	for (y = 0; y < pd->height; y++) rows[y] = pixels + (size_t)y * rowbytes;
	png_read_image(png, rows);
	png_read_end(png, NULL);

	bytes = pd->bitperchan > 8 ? 2 : 1;
	pd->data = malloc((size_t)pd->size * pd->numChannels * sizeof(unsigned int));
	for (y = 0; y < pd->height; y++)
		for (x = 0; x < pd->width; x++)
			for (c = 0; c < pd->numChannels; c++)
			{
				png_bytep s = rows[y] + (x * pd->numChannels + c) * bytes;
				pd->data[c * pd->size + y * pd->width + x] = bytes == 2 ? (s[0] << 8) | s[1] : s[0];
			}

	png_destroy_read_struct(&png, &info, NULL);
	free(rows);
	free(pixels);
	return pd;
}

static int compare_ull(const void *a, const void *b)
{
	unsigned long long x = *(const unsigned long long *)a, y = *(const unsigned long long *)b;
	return x < y ? -1 : x > y;
}

/*
 * Counts the distinct colours (tuples of all channels of a pixel; the indices of a colour-mapped
 * picture). When maxVal is not NULL it receives the largest sample value of any channel.
 */
unsigned int GetNumColours(PicData *pd, unsigned int *maxVal)
{
	unsigned long long *key = malloc((size_t)pd->size * sizeof(unsigned long long));
	unsigned int i, c, count = 0, max = 0;

	for (i = 0; i < pd->size; i++)
	{
		key[i] = 0;
		for (c = 0; c < pd->numChannels; c++)
		{
			unsigned int v = pd->data[c * pd->size + i];
			key[i] = (key[i] << 16) | v;
			if (v > max) max = v;
		}
	}
	qsort(key, pd->size, sizeof(unsigned long long), compare_ull);
	for (i = 0; i < pd->size; i++)
		if (i == 0 || key[i] != key[i - 1]) count++;
	free(key);
	if (maxVal) *maxVal = max;
	return count;
}

/*
 * Plain stand-in for the encoder, no compression: writes as Fibonacci codes width, height,
 * numChannels, bitperchan, cpal, palSize and the palette bytes, then the coding method
 * (compressionMode), RCT code and prediction mode of aC; when param (the external prediction's
 * choice) is not NULL, its six use and six bias flags, bw, bh, cxPx, cxGrad, sigma, mode and the
 * context file's name as its length and its bytes; then every sample plane by plane.
 * The remaining arguments are not used.
 */
void EncodePic(PicData *pd, FILE *file, void *param, AutoConfig *aC, void *iF, void *iv, void *bs)
{
	BitBuffer *bb = BufferOpenWrite(file);
	ExternalPredictionParams *ep = param;
	unsigned int i, len;

	WriteFiboToStream(bb, pd->width);
	WriteFiboToStream(bb, pd->height);
	WriteFiboToStream(bb, pd->numChannels);
	WriteFiboToStream(bb, pd->bitperchan);
	WriteFiboToStream(bb, pd->cpal);
	WriteFiboToStream(bb, pd->palSize);
	for (i = 0; i < 3 * pd->palSize; i++) WriteFiboToStream(bb, pd->palette[i]);
	WriteFiboToStream(bb, (unsigned int)aC->compressionMode);
	WriteFiboToStream(bb, aC->rct_auto_pred_table);
	WriteFiboToStream(bb, aC->rct_auto_pred_mode);
	if (ep)
	{
		for (i = 0; i < 6; i++) WriteFiboToStream(bb, ep->pred[i]);
		for (i = 0; i < 6; i++) WriteFiboToStream(bb, ep->bias[i]);
		WriteFiboToStream(bb, ep->bw);
		WriteFiboToStream(bb, ep->bh);
		WriteFiboToStream(bb, ep->cxPx);
		WriteFiboToStream(bb, ep->cxGrad);
		WriteFiboToStream(bb, ep->sigma);
		WriteFiboToStream(bb, ep->mode);
		len = ep->ctxfile ? (unsigned int)strlen(ep->ctxfile) : 0;
		WriteFiboToStream(bb, len);
		for (i = 0; i < len; i++) WriteFiboToStream(bb, (unsigned char)ep->ctxfile[i]);
	}
	for (i = 0; i < pd->size * pd->numChannels; i++) WriteFiboToStream(bb, pd->data[i]);
	BufferClose(bb);
}
