unsafe internal partial class Module1
{

/// <summary>
/// Builds a local estimate of the absolute prediction error at pos. It reads neighbouring errors
/// from eptr into templ as absolute values. Left-side neighbours go into sum1/weight1 and upper and
/// right ones into sum2/weight2. The two weighted means are then blended with the running mean
/// sum_abserr/count_px, using the three weights stored for the current pixel value in p_predE. The
/// result is scaled by 10 and clamped below num_abs_scaled_errors. pred[] and the
/// mode/line_count/active state in p_predE are also updated here.
/// </summary>
internal static uint get_averaged_error(IMAGE* im, int* eptr, uint pos, int r, int c, ushort* px_ptr, uint sum_abserr, uint count_px, PREDE* p_predE, TEMPLATE_E* templ, uint num_abs_scaled_errors)
{
uint sum1 = 0, sum2 = 0, weight1 = 0, weight2 = 0, i;
uint abs_err;
const uint w_near = 6, w_mid = 3, w_grad_dir = 2, w_equal = 2;
// The template is handled as 19 contiguous ints, and -1 marks a neighbour that lies outside the
// image.
int* tp = (int*)templ;

	// template initializations
	for (i=0; i<19; i++) {
		tp[i] = -1;
	}
	uint curr_px = px_ptr[pos];
	if (c+r == 0)
		tp[0] = 0;
	// For the first pixels (r+c below 4) no neighbours are averaged: all three predictions and the
	// result are a flat 10, and the mode state is left alone.
	if (c+r < 4) {
		for (i=0; i<3; i++)
			p_predE->pred[i] = 10;
		abs_err = 10;
	} else {
		// The nearest neighbour counts 6, the next 3 and farther ones 1. For example, with r=0 and
		// c=2, sum1 = 6*|e(pos-1)| + 3*|e(pos-2)| and weight1 = 9.
		if (c>0)
		{
			tp[0] = abs(eptr[pos-1]);
			sum1 += w_near * (uint) tp[0];
			weight1 += w_near;
			if (c>1)
			{
				tp[4] = abs(eptr[pos-2]);
				sum1 += w_mid * (uint) tp[4];
				weight1 += w_mid;
				if (c>2)
				{
					tp[10] = abs(eptr[pos-3]);
					sum1 += (uint) tp[10];
					weight1++;
				}
			}
		}
		if (r>0)
		{
			// im->w is the row stride, so pos indexes eptr and px_ptr with the same layout.
			tp[1] = abs(eptr[pos - im->w]);
			sum2 += w_near * (uint) tp[1];
			weight2 += w_near;
			if (c>0)
			{
				tp[2] = abs(eptr[pos-1 - im->w]);
				sum1 += w_mid * (uint) tp[2];
				weight1 += w_mid;
				if (c>1)
				{
					tp[5] = abs(eptr[pos-2 - im->w]);
					sum1 += (uint) tp[5];
					weight1++;
					if (c>2)
					{
						tp[11] = abs(eptr[pos-3 - im->w]);
						sum1 += (uint) tp[11];
						weight1++;
					}
				}
			}
			if (c<im->w-1)
			{
				tp[3] = abs(eptr[pos+1 - im->w]);
				sum2 += w_mid * (uint) tp[3];
				weight2 += w_mid;
				if (c<im->w-2)
				{
					tp[9] = abs(eptr[pos+2 - im->w]);
					sum2 += (uint) tp[9];
					weight2++;
					if (c<im->w-3)
					{
						tp[17] = abs(eptr[pos+3 - im->w]);
						sum2 += (uint) tp[17];
						weight2++;
					}
				}
			}
		}
		if (r>1)
		{
			tp[7] = abs(eptr[pos - im->w - im->w]);
			sum2 += w_mid * (uint) tp[7];
			weight2 += w_mid;
			if (c>0)
			{
				tp[6] = abs(eptr[pos-1 - im->w - im->w]);
				sum1 += (uint) tp[6];
				weight1++;
				if (c>1)
				{
					tp[12] = abs(eptr[pos-2 - im->w - im->w]);
					sum1 += (uint) tp[12];
					weight1++;
				}
			}
			if (c<im->w-1)
			{
				tp[8] = abs(eptr[pos+1 - im->w - im->w]);
				sum2 += (uint) tp[8];
				weight2++;
				if (c<im->w-2)
				{
					tp[16] = abs(eptr[pos+2 - im->w - im->w]);
					sum2 += (uint) tp[16];
					weight2++;
				}
			}
		}
		if (r>2)
		{
			tp[14] = abs(eptr[pos - im->w - im->w - im->w]);
			sum2 += (uint) tp[14];
			weight2++;
			if (c>0)
			{
				tp[13] = abs(eptr[pos-1 - im->w - im->w - im->w]);
				sum1 += (uint) tp[13];
				weight1++;
			}
			if (c<im->w-1)
			{
				tp[15] = abs(eptr[pos+1 - im->w - im->w - im->w]);
				sum2 += (uint) tp[15];
				weight2++;
			}
		}
		// The gradients compare the errors at slots 0, 1 and 2. For example, tp0=2, tp1=8 and
		// tp2=3 give grad_W_NW=1 and grad_N_NW=5, so slot 0's weight drops from 6 to 4 and use_W
		// becomes 0. The weight>2 guards keep the reduced weight positive.
		if ((c>0) && (r>0))
		{
			int grad_W_NW = abs(tp[2] - tp[0]);
			int grad_N_NW = abs(tp[2] - tp[1]);
			int grad_N_NE;
			// At the right edge slot 3 is still -1, so the N_NE gradient reuses N_NW.
			if (c<im->w-1)
				grad_N_NE = abs(tp[3] - tp[1]);
			else
				grad_N_NE = grad_N_NW;
			int use_N = 1;
			int use_W = use_N;
			if (grad_W_NW > grad_N_NW && weight2 > 2)
			{
				sum2 -= w_grad_dir * (uint) tp[1];
				weight2 -= w_grad_dir;
				use_N = 0;
			}
			else if (grad_N_NW > grad_W_NW && weight1 > 2)
			{
				sum1 -= w_grad_dir * (uint) tp[0];
				weight1 -= w_grad_dir;
				use_W = 0;
			}
			// Slot 2, then slot 0, each lose one unit of weight, but only while weight1 stays
			// above 1 before each removal.
			if (grad_N_NW > grad_N_NE * 3 && grad_N_NW <= grad_W_NW * 2 && weight1 > 1)
			{
				sum1 -= (uint) tp[2];
				weight1--;
				if (weight1 > 1)
				{
					sum1 -= (uint) tp[0];
					weight1--;
				}
			}
			// The W and N equal-value boosts apply only to a side that kept its nearest weight.
			if (curr_px == px_ptr[pos-1] && use_W != 0)
			{
				sum1 += w_equal * (uint) tp[0];
				weight1 += w_equal;
			}
			if (curr_px == px_ptr[pos - im->w] && use_N != 0)
			{
				sum2 += w_equal * (uint) tp[1];
				weight2 += w_equal;
			}
			// A neighbour whose pixel value equals px_ptr[pos] gains weight: +2 for the nearest
			// positions and +1 for the farther ones.
			if (curr_px == px_ptr[pos-1 - im->w])
			{
				sum1 += w_equal * (uint) tp[2];
				weight1 += w_equal;
			}
			if (c<im->w-1)
			{
				if (curr_px == px_ptr[pos+1 - im->w])
				{
					sum2 += w_equal * (uint) tp[3];
					weight2 += w_equal;
				}
				if (r>1 && curr_px == px_ptr[pos+1 - im->w - im->w])
				{
					sum2 += (uint) tp[8];
					weight2++;
				}
			}
			if (c<im->w-2 && curr_px == px_ptr[pos+2 - im->w])
			{
				sum2 += (uint) tp[9];
				weight2++;
			}
			if (r>1)
			{
				if (curr_px == px_ptr[pos - im->w - im->w])
				{
					sum2 += (uint) tp[7];
					weight2++;
				}
				if (curr_px == px_ptr[pos-1 - im->w - im->w])
				{
					sum1 += (uint) tp[6];
					weight1++;
				}
				if (c>1 && curr_px == px_ptr[pos-2 - im->w - im->w])
				{
					sum1 += (uint) tp[12];
					weight1++;
				}
				if (c<im->w-2 && curr_px == px_ptr[pos+2 - im->w - im->w])
				{
					sum2 += (uint) tp[16];
					weight2++;
				}
			}
			if (c>1)
			{
				if (curr_px == px_ptr[pos-2 - im->w])
				{
					sum1 += (uint) tp[5];
					weight1++;
				}
				if (curr_px == px_ptr[pos-2])
				{
					sum1 += (uint) tp[4];
					weight1++;
				}
			}
		}
		// An empty side, or a zero count, yields a mean of 0 rather than a division by zero.
		if (weight1 != 0)
			p_predE->pred[1] = (double) sum1 / (double) weight1;
		else
			p_predE->pred[1] = 0;
		if (weight2 != 0)
			p_predE->pred[2] = (double) sum2 / (double) weight2;
		else
			p_predE->pred[2] = 0;
		if (count_px != 0)
			p_predE->pred[0] = (double) sum_abserr / (double) count_px;
		else
			p_predE->pred[0] = 0;

		// Weights are stored as three doubles per pixel value and indexed by curr_px;
		// update_weights_e maintains them.
		double* w_e = p_predE->weights + curr_px * 3;
		double num, den;
		// Mode 0 counts the global mean four times over for im->w calls, then switches to mode 3.
		if (p_predE->mode == 0)
		{
			num = 4.0 * w_e[0] * p_predE->pred[0] + w_e[1] * p_predE->pred[1] + w_e[2] * p_predE->pred[2];
			den = 4.0 * w_e[0] + w_e[1] + w_e[2];
			p_predE->line_count--;
			if (p_predE->line_count == 0)
				p_predE->mode = 3;
		}
		else
		{
			// Other modes give the global mean 0.3 of the local weights. For example,
			// w_e=(0.2,0.5,0.3) and pred=(4,6,2) give num=4.56 and den=1.04, so
			// x=floor(43.85+0.5)=44.
			num = (w_e[1] + w_e[2]) * 0.3 * p_predE->pred[0] + w_e[1] * p_predE->pred[1] + w_e[2] * p_predE->pred[2];
			den = 1.3 * (w_e[1] + w_e[2]);
			// Each strong global weight, once more than 50 pixels have been counted, moves the
			// mode one step toward 0. From mode 3 it takes three such hits to re-enter the mode-0
			// phase.
			if (w_e[0] > 0.7 && count_px > 50)
			{
				p_predE->active[curr_px] = 1;
				if (p_predE->mode != 0)
				{
					p_predE->mode--;
					if (p_predE->mode == 0)
						p_predE->line_count = im->w;
				}
			}
		}
		int x = (int) floor(num * 10.0 / den + 0.5);
		// Casting to uint makes a negative x compare as huge, so it is clamped as well.
		if ((uint) x >= num_abs_scaled_errors)
			x = (int) num_abs_scaled_errors - 1;
		abs_err = (uint) x;
	}

	return abs_err;
}
/// <summary>
/// Inverse-squared-error weighting: w_i = (1/S_i) / sum_j(1/S_j), with 0.00001 added to each S so
/// that an exact predictor (S=0) keeps a finite weight. For example, S=(1,2,4) gives weights of
/// about 0.57, 0.29 and 0.14.
/// </summary>
internal static void update_weights_e(PREDE* p_predE, ushort px, int abs_err, uint reset)
{
double sum, min_sq_err;
double* w_e = p_predE->weights + px*3;

	// This per-value counter decides when the periodic halving below runs.
	p_predE->count[px]++;

	// Squared errors accumulate separately for each of the three predictions and for each pixel
	// value.
	min_sq_err = 9999999.0;
	for (var i = 0; i < 3; i++) {
		double e = p_predE->pred[i] - abs_err;
		p_predE->sq_err[px*3+i] = p_predE->sq_err[px*3+i] + e*e;
		if (min_sq_err>p_predE->sq_err[px*3+i])
			min_sq_err = p_predE->sq_err[px*3+i];
	}

	sum = 0;
	for (var i = 0; i < 3; i++)
		sum = sum+1.0/(p_predE->sq_err[px*3 + i] + 0.00001);

	for (var i = 0; i < 3; i++)
		w_e[i] = 1 / ((p_predE->sq_err[px*3 + i] + 0.00001) * sum);

	// Halving all three sums keeps their ratios, so existing weights are unchanged while newer
	// errors count relatively more. This runs on every reset-th occurrence of px, and only if even
	// the best sum exceeds 1.
	if (((uint) p_predE->count[px] % reset == 0) & (min_sq_err > 1.0)) {
		for (var i = 0; i < 3; i++)
			p_predE->sq_err[px*3+i] = p_predE->sq_err[px*3+i] * 0.5;
	}
}

/// <summary>
/// Picks the first threshold index whose value is at least the averaged error. For example,
/// th_AC={2,5,9} with used_AC_contexts=4 maps 6 to 2 and 12 to 3. With used_AC_contexts=0 the loop
/// does not run and 0 is returned.
/// </summary>
internal static ushort get_AC_context(IMAGE* im, int* eptr, uint pos, int r, int c, ushort* px_ptr, uint* th_AC, ushort used_AC_contexts, uint sum_abserr, uint count_px, PREDE* p_predE, TEMPLATE_E* templ, uint num_abs_scaled_errors, uint* abs_err)
{
	ushort AC_context;
	*abs_err = get_averaged_error(im, eptr, pos, r, c, px_ptr, sum_abserr, count_px, p_predE, templ, num_abs_scaled_errors);

	for (AC_context=0; AC_context<used_AC_contexts-1; AC_context++)
		if (*abs_err <= th_AC[AC_context])
			break;

	return AC_context;
}
/// <summary>
/// val is passed to putc as a single character.
/// </summary>
internal static void put_pgm_value_1(uint val, _iobuf* @out)
{
	putc((int)val, @out);
}


/// <summary>
/// For each pixel it takes the smallest absolute second difference among eight directions (four
/// lines through x and four corner pairs). Smooth areas and straight edges therefore add little.
/// The sum is scaled by 30 and divided by the whole extended size, then truncated to ushort.
/// </summary>
internal static ushort estimateNoise_CoBaLP(IMAGE* imExt, int* lptr)
{
	ulong tmp_sum_lap = 0;

	for (var v = 1; v<imExt->h - 3 - 1; v++) {
		// Rows start at v+3 and columns at h+4, so a margin of the extended image is skipped.
		var row_offset = (v + 3) * imExt->w;
		for (var h = 1; h<imExt->w - 4 - 3 - 1; h++) {
			var x = row_offset + h + 4;
			var pp1 = -lptr[x] - lptr[x];
			var lap0 = pp1+lptr[x-1] + lptr[x+1];
			var lap1	= pp1+lptr[x-imExt->w] + lptr[x+imExt->w];
			var lap2	= pp1+lptr[x-1-imExt->w] + lptr[x+1+imExt->w];
			var lap3 = pp1+lptr[x-1+imExt->w] + lptr[x+1-imExt->w];
			var lap4 = pp1+lptr[x-1] +lptr[x-imExt->w];
			var lap5 = pp1+lptr[x+1] +lptr[x-imExt->w];
			var lap6 = pp1+lptr[x+1] +lptr[x+imExt->w];
			var lap7 = pp1+lptr[x-1] +lptr[x+imExt->w];
			var lap = abs(lap0) < abs(lap1) ? abs(lap0) : abs(lap1);
			lap = lap < abs(lap2) ? lap : abs(lap2);
			lap = lap < abs(lap3) ? lap : abs(lap3);
			lap = lap < abs(lap4) ? lap : abs(lap4);
			lap = lap < abs(lap5) ? lap : abs(lap5);
			lap = lap < abs(lap6) ? lap : abs(lap6);
			lap = lap < abs(lap7) ? lap : abs(lap7);
			tmp_sum_lap = tmp_sum_lap + (ulong) lap;
		}
	}
	return (ushort)(tmp_sum_lap*30 / imExt->size);
}
/// <summary>
/// Median edge detector on the first three template values a, b and c. For example, a=10 and b=20
/// give 10 when c=25, 20 when c=5, and 15 when c=15. Only the a+b-c case can leave
/// [min_value,max_value], so only it is clamped.
/// </summary>
internal static float med_predictor_(TEMPLATE* templ, int min_value, int max_value)
{
	int* tp = (int*)templ;
	int min, max;
	if (tp[0] > tp[1]) {
		max = tp[0];
	} else {
		max = tp[1];
	}


	if (tp[0] < tp[1]) {
		min = tp[0];
	} else {
		min = tp[1];
	}


	int pred;
	if (tp[2] >= max) {
		pred = min;
	} else if (tp[2] <= min) {
		pred = max;
	} else {
		pred = tp[0] + tp[1] - tp[2];
		if (pred > max_value) {
			pred = max_value;
		} else if (pred < min_value) {
			pred = min_value;
		}
	}

	return pred;
}
/// <summary>
/// The cast to double selects the double overload, so these float overloads do not call themselves.
/// </summary>
internal static float fabsf(float _X)
{
	return ((float)fabs((double)_X));
}
internal static float sqrtf(float _X)
{
	return ((float)sqrt((double)_X));
}
internal static float fabs(float _X)
{
	return fabsf(_X);
}
internal static float sqrt(float _X)
{
	return sqrtf(_X);
}
internal static void finish_meta_prediction()
{
}
/// <summary>
/// pred_mode bits enable the sub-predictors (1=2a, 2=2b, 4=TM, 16=R), and disabled ones are set to
/// 0. The context from get_context selects the bias terms and coefficients and is returned to the
/// caller.
/// </summary>
internal static ushort meta_predict(IMAGE* im, IMAGE* imExt, int* lptr, uint posExt, int r, int c, TEMPLATE* templ, META_PRED* p_m, PRED2* p_pred2, int pred_mode, ushort num_contexts, uint* count_px, LEAST_SQUARES* p_ls)
{
var	context = get_context(r, c, num_contexts, templ);

	if ((pred_mode & 1) != 0)
		p_m->pred2a = predictor2a(p_pred2, templ, context, im->minval, im->maxval);
	else
		p_m->pred2a = 0;
	if ((pred_mode & 2) != 0)
		p_m->pred2b = predictor2b(p_pred2, templ, context, im->minval, im->maxval);
	else
		p_m->pred2b = 0;
	if ((pred_mode & 4) != 0)
		p_m->pred_TM = predictorTM(imExt, lptr, posExt, r, c, p_ls);
	else
		p_m->pred_TM = 0;
	if ((pred_mode & 16) != 0)
		p_m->pred_R = predictorR(p_pred2, templ, context, im->minval, im->maxval);
	else
		p_m->pred_R = 0;

	// Once a context has more than 5 pixels, each enabled prediction gets its accumulated offset
	// divided by count-5. For example, 100 with an offset of -12 at count 9 becomes 97.
	if (count_px[context] > 5) {
		if ((pred_mode & 1) != 0)
			p_m->pred2a = (float)(p_m->pred2a + p_m->pred2a3[context] / (double)(float)(count_px[context] - 5));
		if ((pred_mode & 2) != 0)
			p_m->pred2b = (float)(p_m->pred2b + p_m->pred2b3[context] / (double)(float)(count_px[context] - 5));
		if ((pred_mode & 4) != 0)
			p_m->pred_TM = (float)(p_m->pred_TM + p_m->pred_TMx[context] / (double)(float)(count_px[context] - 5));
		if ((pred_mode & 16) != 0)
			p_m->pred_R = (float)(p_m->pred_R + p_m->pred_R3[context] / (double)(float)(count_px[context] - 5));
	}

	// exp_coeff holds four blocks of 300 per-context coefficients, ordered 2a, 2b, R, TM, so
	// context must stay below 300.
	const int max_contexts = 300;
	double coeff_2a = p_m->exp_coeff[context];
	double coeff_2b = p_m->exp_coeff[max_contexts + context];
	double coeff_R = p_m->exp_coeff[2 * max_contexts + context];
	double coeff_TM = p_m->exp_coeff[3 * max_contexts + context];

	switch (pred_mode) {
	case 0:
	case 1:
		p_m->fpred = p_m->pred2a;
		break;
	case 2:
		p_m->fpred = p_m->pred2b;
		break;
	case 3:
		p_m->fpred = (float)(coeff_2a * p_m->pred2a + coeff_2b * p_m->pred2b);
		break;

	case 4:
		p_m->fpred = p_m->pred_TM;
		break;
	case 5:
		if (p_m->use_meta_pred_TM != 0)
			p_m->fpred = p_m->pred_TM;
		else
			p_m->fpred = (float)(coeff_2a * p_m->pred2a + coeff_TM * p_m->pred_TM);
		break;
	case 6:
		if (p_m->use_meta_pred_TM != 0)
			p_m->fpred = p_m->pred_TM;
		else
			p_m->fpred = (float)(coeff_2b * p_m->pred2b + coeff_TM * p_m->pred_TM);
		break;
	case 7:
		if (p_m->use_meta_pred_TM != 0)
			p_m->fpred = p_m->pred_TM;
		else
			p_m->fpred = (float)(coeff_2a * p_m->pred2a + coeff_2b * p_m->pred2b + coeff_TM * p_m->pred_TM);
		break;

	case 16:
		p_m->fpred = p_m->pred_R;
		break;
	case 17:
		p_m->fpred = (float)(coeff_2a * p_m->pred2a + coeff_R * p_m->pred_R);
		break;
	case 18:
		p_m->fpred = (float)(coeff_2b * p_m->pred2b + coeff_R * p_m->pred_R);
		break;
	case 19:
		p_m->fpred = (float)(coeff_2a * p_m->pred2a + coeff_2b * p_m->pred2b + coeff_R * p_m->pred_R);
		break;
	case 20:
		p_m->fpred = (float)(coeff_TM * p_m->pred_TM + coeff_R * p_m->pred_R);
		break;
	case 21:
		p_m->fpred = (float)(coeff_2a * p_m->pred2a + coeff_TM * p_m->pred_TM + coeff_R * p_m->pred_R);
		break;
	case 22:
		if (p_m->use_meta_pred_TM != 0)
			p_m->fpred = p_m->pred_TM;
		else
			p_m->fpred = (float)(coeff_2b * p_m->pred2b + coeff_TM * p_m->pred_TM + coeff_R * p_m->pred_R);
		break;
	case 23:
		p_m->fpred = (float)(coeff_2a * p_m->pred2a + coeff_2b * p_m->pred2b + coeff_TM * p_m->pred_TM + coeff_R * p_m->pred_R);
		break;
	}
	// The prediction is rounded half up and then clamped to the image range [minval,maxval].
	p_m->pred = (int) floor(  p_m->fpred + 0.5 );
	if (p_m->pred> im->maxval) {
		p_m->pred = im->maxval;
	} else if (p_m->pred < im->minval) {
		p_m->pred = im->minval;
	}
	return context;
}
/// <summary>
/// Stores each sub-predictor's error and the final error against Rx, then wraps the final error
/// into a signed range. For example, with RANGE=256, RANGEd2=128 and RANGEm1d2=127, an error of
/// -200 becomes 56 and 150 becomes -106.
/// </summary>
internal static void meta_error(META_PRED* p_m, int Rx, int RANGEd2, int RANGEm1d2, int RANGE)
{
	p_m->err2a = Rx - p_m->pred2a;
	p_m->err2b = Rx - p_m->pred2b;
	p_m->err_R = Rx - p_m->pred_R;
	p_m->err_TM = Rx - p_m->pred_TM;
	p_m->err = Rx - p_m->pred;

	int serr;
	if (p_m->err < -RANGEd2) 
		serr = p_m->err + RANGE;
	else if (p_m->err > RANGEm1d2)
		serr = p_m->err - RANGE;
	else
		serr = p_m->err;

	p_m->serr = serr;
}
}
