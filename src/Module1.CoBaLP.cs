unsafe internal partial class Module1
{
/// <summary>
/// Context of the current pixel for meta_predict: 0 for the first row, 1 for the first column,
/// otherwise 2 plus the bit length of the local activity |W-NW| + |N-NW| + |N-NE|, capped at
/// num_contexts-1 (num_contexts must be at least 3).
/// </summary>
internal static ushort get_context(int r, int c, ushort num_contexts, TEMPLATE* templ)
{
	int* tp = (int*)templ;
	if (r == 0)
		return 0;
	if (c == 0)
		return 1;
	int act = abs(tp[0] - tp[2]) + abs(tp[1] - tp[2]) + abs(tp[1] - tp[3]);
	ushort context = 2;
	while (act > 0 && context < num_contexts - 1) {
		act >>= 1;
		context++;
	}
	return context;
}

// Template slots whose differences to W the linear predictors weight (N, NW, NE, WW, NN), and the
// slots of the same neighbours of the W pixel (NW, NWW, N, WWW, NNW); W's own W is WW.
static readonly int[] lin_slot = { 1, 2, 3, 4, 5 };
static readonly int[] lin_slot_W = { 2, 6, 1, 8, 7 };

/// <summary>
/// Common body of predictor2a, 2b and R: W plus the context's n weights times the differences of
/// the first n lin_slot neighbours to W. First the weights take one normalised LMS step of rate mu
/// on the W pixel, whose value and neighbours are all known, predicted the same way.
/// </summary>
static float predict_linear(double* wts, int n, double mu, TEMPLATE* templ, int min, int max)
{
	int* tp = (int*)templ;
	double est = 0, norm = 1.0;
	for (int i = 0; i < n; i++) {
		double d = tp[lin_slot_W[i]] - tp[4];
		est += wts[i] * d;
		norm += d * d;
	}
	double err = tp[0] - tp[4] - est;
	for (int i = 0; i < n; i++)
		wts[i] += mu * err * (tp[lin_slot_W[i]] - tp[4]) / norm;

	double pred = tp[0];
	for (int i = 0; i < n; i++)
		pred += wts[i] * (tp[lin_slot[i]] - tp[0]);
	if (pred > max)
		pred = max;
	else if (pred < min)
		pred = min;
	return (float)pred;
}

/// <summary>Linear prediction from N, NW and NE relative to W, slowly adapting weights.</summary>
internal static float predictor2a(PRED2* p_pred2, TEMPLATE* templ, int context, int min, int max)
{
	return predict_linear(p_pred2->w2a + context * 3, 3, 0.1, templ, min, max);
}
/// <summary>Linear prediction from N, NW, NE, WW and NN relative to W, slowly adapting weights.</summary>
internal static float predictor2b(PRED2* p_pred2, TEMPLATE* templ, int context, int min, int max)
{
	return predict_linear(p_pred2->w2b + context * 5, 5, 0.1, templ, min, max);
}
/// <summary>Linear prediction from N, NW and NE relative to W, quickly adapting weights.</summary>
internal static float predictorR(PRED2* p_pred2, TEMPLATE* templ, int context, int min, int max)
{
	return predict_linear(p_pred2->wR + context * 3, 3, 0.5, templ, min, max);
}

static void tm_features(int* p, int w, double* x)
{
	x[0] = p[-1];
	x[1] = p[-w];
	x[2] = p[-w - 1];
	x[3] = p[-w + 1];
	x[4] = p[-2];
}

/// <summary>
/// Least-squares prediction: coefficients of W, N, NW, NE and WW are fitted to the picture pixels
/// of a causal window (rows r-2 and r-1 at columns c-2..c+2, and the two pixels left of the current
/// one) and applied to the current pixel at pos in imExt. imExt's border (3 rows on top, 4 columns
/// left, 3 right) holds the neighbours of the window's edge pixels. With fewer than 6 training
/// pixels W is the prediction.
/// </summary>
internal static float predictorTM(IMAGE* imExt, int* lptr, uint pos, int r, int c, LEAST_SQUARES* p_ls)
{
	int w = (int)imExt->w;
	int width = w - 7;
	double* m = p_ls->m, x = p_ls->x, coef = p_ls->coef;
	int n = 0;
	double pred;

	for (int i = 0; i < 30; i++)
		m[i] = 0;
	for (int dy = -2; dy <= 0; dy++) {
		for (int dx = -2; dx <= 2 && (dy < 0 || dx < 0); dx++) {
			if (r + dy < 0 || c + dx < 0 || c + dx >= width)
				continue;
			int* p = lptr + pos + dy * w + dx;
			tm_features(p, w, x);
			for (int i = 0; i < 5; i++) {
				for (int j = 0; j < 5; j++)
					m[i * 6 + j] += x[i] * x[j];
				m[i * 6 + 5] += x[i] * p[0];
			}
			n++;
		}
	}
	if (n < 6) {
		pred = lptr[pos - 1];
	} else {
		// A small ridge keeps the system solvable on flat or planar patches; it is then symmetric
		// positive definite, so elimination needs no pivoting.
		for (int i = 0; i < 5; i++)
			m[i * 6 + i] += 1.0;
		for (int k = 0; k < 5; k++) {
			for (int i = k + 1; i < 5; i++) {
				double f = m[i * 6 + k] / m[k * 6 + k];
				for (int j = k; j < 6; j++)
					m[i * 6 + j] -= f * m[k * 6 + j];
			}
		}
		for (int k = 4; k >= 0; k--) {
			double s = m[k * 6 + 5];
			for (int j = k + 1; j < 5; j++)
				s -= m[k * 6 + j] * coef[j];
			coef[k] = s / m[k * 6 + k];
		}
		tm_features(lptr + pos, w, x);
		pred = 0;
		for (int i = 0; i < 5; i++)
			pred += coef[i] * x[i];
	}
	if (pred > imExt->maxval)
		pred = imExt->maxval;
	else if (pred < imExt->minval)
		pred = imExt->minval;
	return (float)pred;
}
}
