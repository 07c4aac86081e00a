/// <summary>
/// Picture header as WriteHeader writes it and LoadHeader reads it. Block sizes, kernel groups and
/// quantizer steps are indexed by level (up to 4); kernel groups start at 0, 10, 20 and 30.
/// </summary>
unsafe struct PicHeader
{
    public int nLevel;
    public int nPicInfo;
    public int nDistortionMetric;
    public int nScaleExtend;
    public int nForceScaleMode;
    public int nBlockSizeX;
    public int nBlockSizeY;
    public fixed int nBlockSizeXx[8];
    public fixed int nBlockSizeYy[8];
    public int nColorAlgorithm;
    public int nColorFormat;
    public int nImageFormat;
    public int predictMode;
    public int bReservedPic1;
    public int bReservedPic2;
    public int nSeparationMode;
    public int nSeparationFilter;
    public int nKernelLoPass;
    public int nOrderKernelLoPass;
    public fixed int KernelPLU[36];
    public int nFilterPLU;
    public int nRUAdapt;
    public int nRUGr0;
    public int nRUGr1;
    public int nRUBr0;
    public int nRUBr1;
    public int nRUYr0;
    public int nRUYr1;
    public int nQuantorUV;
    public int nPredictMode;
    public int nNrCTX;
    public int nRemRUC;
    public int nColorResidual;
    public int nSubPUV;
    public sbyte nColorQuant;
    public sbyte nColorPred;
    public sbyte nNormQuant;
    public sbyte nQuantUV;
    public fixed int nRelColorQuant[4];
    public fixed int Qss[4];
}

/// <summary>
/// Global header: the number of post blocks, and, when there is more than one, the image format
/// (count of data lengths), geometry and the data lengths.
/// </summary>
unsafe struct GlobalPicHeader
{
    public int bPostNum;
    public int nImageFormat;
    public int nPixel;
    public int nLine;
    public int bPostDataLen;
    public fixed int bPostDataLength[4];
}

enum ImageFormat
{
    F_PGF422,
    F_Y,
    F_PGF422AT16,
    F_YAT16
}

enum ColorFormat
{
    C_PTOCTF,
    C_YUV422,
    C_YUV420,
    C_YUV411 = 5,
    C_YUV = 6
}
