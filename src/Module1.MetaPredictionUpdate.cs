/*
 * Updates, for one context, the error statistics of up to four predictors and turns them into
 * blending weights that sum to 1 over the predictors active in that call. The bits of pred_mode
 * pick which error fields of META_PRED feed the decaying absolute, squared and cross sums. The
 * first switch then derives raw weights g, e, c and d for predictors 1 to 4 from ratios of
 * absolute sums raised to exponents set by the error correlations. Periodic halving keeps the sums
 * weighted toward recent samples, and a second switch normalises the raw weights into the coeff
 * arrays. All state lives in the fixed arrays of META_PRED, indexed by context, apart from the
 * caller's count_px array.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Feeds the current errors of the active predictors (err2a, err2b, err_TM, err_R) into the
	/// statistics of context px, then rebuilds that context's blending weights coeff_2a, coeff_2b,
	/// coeff_TM and coeff_R. pred_mode is a bit set: 1 selects the 1st predictor, 2 the 2nd, 4 the
	/// 3rd and 16 the 4th. Only the pair, triple and all-four combinations have weight rules. A mode
	/// with a single predictor still accumulates its sums, but leaves the weights untouched.
	/// </summary>
	internal static unsafe void update_meta_prediction(ushort px, ushort num_contexts, META_PRED* p_m, int pred_mode, uint* count_px)
	{
		double a = 1.005d;
		// b serves the two-predictor paths. b12 to b34 hold one exponent per predictor pair, named
		// by the predictor numbers, for the paths that combine three or four predictors.
		double b, b12, b13, b14, b23, b24, b34;
		// g, e, c and d are the raw weights of predictors 1, 2, 3 and 4 in that order, so c ends
		// up in coeff_TM and d in coeff_R. f becomes their sum over the active predictors in the
		// second switch.
		float c, d, e, f = 0, g = 0;
		
		// These are locals, so nothing carries over between calls and only the META_PRED arrays
		// hold state from one call to the next. Each call starts every raw weight from this reset.
		e = (float)0;
		d = (float)0;
		c = (float)0;
		// count_all drives the halving schedule and count_px the warm-up gate. Both advance before
		// the px range check, so the caller's count_px array must also be indexable by px.
		p_m->count_all[px] += 1;
		count_px[px] += 1;
		// For a context at or beyond num_contexts only the two counters advance. Sums, weights and
		// the predictor total are left unchanged.
		if (px < num_contexts)
		{
			// The tests cover bits 1, 2, 4 and 16 only. A mode such as 11 or 15 that also sets bit
			// 8 still feeds the sums of its other bits here, but it matches no case in either
			// switch, so its cross sums, correlations and weights are left as they were.
			if (0 != (pred_mode & 1)) // 1st predictor
			{
				// The absolute sums are doubles while the squared sums are floats. The ratios of
				// absolute sums that set the weights therefore keep more precision than the inputs
				// to the correlations.
				p_m->sum_abs_x1x_all[px] += Math.Abs(p_m->err2a);
				// The product is formed in double and then stored back as float, so small
				// increments are lost once the sum becomes large relative to them.
				p_m->sum_z2_all[px] = (float)(p_m->sum_z2_all[px] + (double)p_m->err2a * p_m->err2a);
			}
			// Each single-predictor sum grows whenever its bit is set, in any mode. A pair's cross
			// sum grows only in the modes where both predictors are active, so its squared sums
			// can include samples the cross sum never saw.
			if (0 != (pred_mode & 2)) // 2nd predictor
			{
				p_m->sum_abs_x2x_all[px] += Math.Abs(p_m->err2b);
				p_m->sum_z22_all[px] = (float)(p_m->sum_z22_all[px] + (double)p_m->err2b * p_m->err2b);
			}
			if (0 != (pred_mode & 4)) // 3rd predictor
			{
				p_m->sum_abs_x3x_all[px] += Math.Abs(p_m->err_TM);
				p_m->sum_z32_all[px] = (float)(p_m->sum_z32_all[px] + (double)p_m->err_TM * p_m->err_TM);
			}
			if (0 != (pred_mode & 16)) // 4th predictor
			{
				p_m->sum_abs_x4x_all[px] += Math.Abs(p_m->err_R);
				p_m->sum_z42_all[px] = (float)(p_m->sum_z42_all[px] + (double)p_m->err_R * p_m->err_R);
			}
			// Case labels are the bit unions: 3 = 1|2, 5 = 1|4, 17 = 1|16, 6 = 2|4, 18 = 2|16, 20
			// = 4|16, 7 = 1|2|4, 19 = 1|2|16, 21 = 1|4|16, 22 = 2|4|16 and 23 = all four. Each
			// case updates the cross sums of its own pairs before any weight is derived, so the
			// correlations already include the current sample.
			switch (pred_mode) // caculation of parameter estimates of weighting parameters
			{
				case 3:
					p_m->sum_z1z2_all[px] = (float)(p_m->sum_z1z2_all[px] + (double)p_m->err2a * p_m->err2b);
					// count_px is never halved, so once a context reaches 5 updates it stays in
					// the estimated branch for good.
					if (count_px[px] >= 5u)
					{
						// Uncentred correlation of the two error streams: the cross sum over the
						// square root of the product of the squared sums. By Cauchy-Schwarz it
						// lies in [-1, 1] apart from float rounding.
						p_m->corr_coef_12[px] = (float)(p_m->sum_z1z2_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z22_all[px]));
						// Exponent for the error-ratio power: b = 1/(1.005 - |r|), capped at 16.
						// Because a is above 1, the denominator stays positive even at |r| = 1,
						// where the result would be 200 without the cap. Examples: r = 0 gives
						// about 0.995, r = 0.5 gives about 1.98, r = 0.95 gives about 18.2, which
						// is capped to 16.
						b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_12[px])));
						// A predictor's raw weight is the other predictor's summed absolute error
						// over its own, raised to b. Example: S1 = 10, S2 = 20 and b = 2 give g =
						// 4 and e = 0.25, which normalise later to coeff_2a ≈ 0.94 and coeff_2b ≈
						// 0.06. The more correlated the errors, the larger b and the sharper the
						// preference.
						g = (float)Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x1x_all[px], b);
						// e is mathematically 1/g, so after normalisation coeff_2a = g/(g + 1/g) =
						// g²/(g² + 1). With g = 4 that is 16/17 ≈ 0.94.
						e = (float)Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x2x_all[px], b);
					}
					else
					{
						// On this path the correlation array keeps whatever value it held, and
						// only the two raw weights are set.
						e = (float)1;
						g = e;
					}
					break;
				// Same scheme as mode 3, with predictor 3 in place of predictor 2. g is predictor
				// 1's weight and c is predictor 3's, later written to coeff_2a and coeff_TM.
				case 5:
					p_m->sum_z1z3_all[px] = (float)(p_m->sum_z1z3_all[px] + (double)p_m->err2a * p_m->err_TM);
					if (count_px[px] >= 5u)
					{
						p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
						b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
						g = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b);
						c = (float)Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b);
					}
					else
					{
						c = (float)1;
						g = c;
					}
					break;
				// Predictors 1 and 4 use the weights g and d, which the second switch writes to
				// coeff_2a and coeff_R.
				case 17:
					p_m->sum_z1z4_all[px] = (float)(p_m->sum_z1z4_all[px] + (double)p_m->err2a * p_m->err_R);
					if (count_px[px] >= 5u)
					{
						p_m->corr_coef_14[px] = (float)(p_m->sum_z1z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z42_all[px]));
						b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_14[px])));
						g = (float)Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x1x_all[px], b);
						d = (float)Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x4x_all[px], b);
					}
					else
					{
						d = (float)1;
						g = d;
					}
					break;
				// Predictors 2 and 3 use e and c. Both are powers of the same ratio, one inverted,
				// so e·c = 1 apart from float rounding.
				case 6:
					p_m->sum_z2z3_all[px] = (float)(p_m->sum_z2z3_all[px] + (double)p_m->err2b * p_m->err_TM);
					if (count_px[px] >= 5u)
					{
						p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
						b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
						e = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b);
						c = (float)Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b);
					}
					else
					{
						c = (float)1;
						e = c;
					}
					break;
				// Predictors 2 and 4 use the weights e and d. Their correlation uses sum_z22_all
				// and sum_z42_all, the squared sums of err2b and err_R.
				case 18:
					p_m->sum_z2z4_all[px] = (float)(p_m->sum_z2z4_all[px] + (double)p_m->err2b * p_m->err_R);
					if (count_px[px] >= 5u)
					{
						p_m->corr_coef_24[px] = (float)(p_m->sum_z2z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z42_all[px]));
						b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_24[px])));
						e = (float)Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x2x_all[px], b);
						d = (float)Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x4x_all[px], b);
					}
					else
					{
						d = (float)1;
						e = d;
					}
					break;
				// Predictors 3 and 4 use c and d. Predictor 3's weight is predictor 4's absolute
				// sum over its own, so the smaller sum gets the larger weight.
				case 20:
					p_m->sum_z3z4_all[px] = (float)(p_m->sum_z3z4_all[px] + (double)p_m->err_TM * p_m->err_R);
					if (count_px[px] >= 5u)
					{
						p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
						b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
						c = (float)Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b);
						d = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b);
					}
					else
					{
						d = (float)1;
						c = d;
					}
					break;
				// Triple 1, 2, 3. All three cross sums advance on every call in this mode, but
				// corr_coef_13 and corr_coef_23 are rewritten only on the paths that use them, so
				// after a pruning path one of them still holds an earlier value.
				case 7:
					p_m->sum_z1z2_all[px] = (float)(p_m->sum_z1z2_all[px] + (double)p_m->err2a * p_m->err2b);
					p_m->sum_z1z3_all[px] = (float)(p_m->sum_z1z3_all[px] + (double)p_m->err2a * p_m->err_TM);
					p_m->sum_z2z3_all[px] = (float)(p_m->sum_z2z3_all[px] + (double)p_m->err2b * p_m->err_TM);
					if (count_px[px] >= 5u)
					{
						p_m->corr_coef_12[px] = (float)(p_m->sum_z1z2_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z22_all[px]));
						// When errors 1 and 2 are strongly positively correlated (above 0.8, sign
						// included), only the predictor with the smaller summed absolute error is
						// kept and paired with predictor 3. The dropped predictor's raw weight
						// stays at its initial 0, so it receives weight 0 after normalisation.
						if ((double)p_m->corr_coef_12[px] > 0.8d)
						{
							// Ties go to predictor 1: with equal absolute sums predictor 2 is the
							// one dropped. Example: S1 = 12 and S2 = 15 with r12 = 0.9 keep
							// predictors 1 and 3, and coeff_2b becomes 0.
							if (p_m->sum_abs_x1x_all[px] <= p_m->sum_abs_x2x_all[px])
							{
								p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
								b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
								g = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b);
								c = (float)Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b);
							}
							else
							{
								// Predictor 1 has the larger summed error here, so g stays 0 and
								// coeff_2a becomes 0, while e and c split the weight between
								// predictors 2 and 3.
								p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
								b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
								e = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b);
								c = (float)Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b);
							}
						}
						else
						{
							p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
							p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
							b12 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_12[px])));
							b13 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
							b23 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
							// With three independent-enough predictors, each raw weight is the
							// product of its pairwise power ratios against the other two. The
							// normalisation below turns these into fractions summing to 1.
							g = (float)(Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x1x_all[px], b12) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b13));
							// Worked example with every exponent at 1 (|r| = 0.005) and S1 = 10,
							// S2 = 20, S3 = 40: g = 2·4 = 8, e = 0.5·2 = 1 and c = 0.25·0.5 =
							// 0.125. The normalised weights are then about 0.877, 0.110 and 0.014.
							e = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x2x_all[px], b12) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b23));
							c = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b13) * Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b23));
						}
					}
					else
					{
						// Under 5 samples the correlation is not trusted, so the predictors start
						// with equal raw weights. After normalisation each gets 1/3 here, 1/2 in
						// the pair modes and 1/4 in the all-four mode.
						c = (float)0.333333343267441d;
						e = c;
						g = e;
					}
					break;
				// Triple 1, 3, 4, with the same structure as mode 7 and predictor 4 in predictor
				// 2's role. The 1-4 correlation decides the pruning, and d replaces e.
				case 21:
					p_m->sum_z1z4_all[px] = (float)(p_m->sum_z1z4_all[px] + (double)p_m->err2a * p_m->err_R);
					p_m->sum_z1z3_all[px] = (float)(p_m->sum_z1z3_all[px] + (double)p_m->err2a * p_m->err_TM);
					p_m->sum_z3z4_all[px] = (float)(p_m->sum_z3z4_all[px] + (double)p_m->err_TM * p_m->err_R);
					if (count_px[px] >= 5u)
					{
						p_m->corr_coef_14[px] = (float)(p_m->sum_z1z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z42_all[px]));
						if ((double)p_m->corr_coef_14[px] > 0.8d)
						{
							// With S1 ≤ S4 predictor 4 is dropped, so d stays 0 and coeff_R
							// becomes 0. Otherwise predictor 1 is dropped and coeff_2a becomes 0.
							if (p_m->sum_abs_x1x_all[px] <= p_m->sum_abs_x4x_all[px])
							{
								p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
								b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
								g = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b);
								c = (float)Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b);
							}
							else
							{
								p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
								b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
								c = (float)Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b);
								d = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b);
							}
						}
						else
						{
							p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
							p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
							b14 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_14[px])));
							b13 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
							b34 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
							g = (float)(Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x1x_all[px], b14) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b13));
							d = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x4x_all[px], b14) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b34));
							c = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b13) * Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b34));
						}
					}
					else
					{
						c = (float)0.333333343267441d;
						d = c;
						g = d;
					}
					break;
				// Triple 2, 3, 4. The 2-4 correlation decides the pruning, and on the pruned paths
				// the surviving predictor pairs with predictor 3.
				case 22:
					p_m->sum_z2z4_all[px] = (float)(p_m->sum_z2z4_all[px] + (double)p_m->err2b * p_m->err_R);
					p_m->sum_z2z3_all[px] = (float)(p_m->sum_z2z3_all[px] + (double)p_m->err2b * p_m->err_TM);
					p_m->sum_z3z4_all[px] = (float)(p_m->sum_z3z4_all[px] + (double)p_m->err_TM * p_m->err_R);
					if (count_px[px] >= 5u)
					{
						p_m->corr_coef_24[px] = (float)(p_m->sum_z2z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z42_all[px]));
						if ((double)p_m->corr_coef_24[px] > 0.8d)
						{
							// Ties keep predictor 2. On the other branch predictor 2 is dropped
							// and coeff_2b becomes 0.
							if (p_m->sum_abs_x2x_all[px] <= p_m->sum_abs_x4x_all[px])
							{
								p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
								b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
								e = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b);
								c = (float)Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b);
							}
							else
							{
								p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
								b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
								c = (float)Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b);
								d = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b);
							}
						}
						else
						{
							p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
							p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
							b24 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_24[px])));
							b23 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
							b34 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
							e = (float)(Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x2x_all[px], b24) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b23));
							d = (float)(Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x4x_all[px], b24) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b34));
							c = (float)(Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b23) * Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b34));
						}
					}
					else
					{
						c = (float)0.333333343267441d;
						d = c;
						e = d;
					}
					break;
				// Triple 1, 2, 4. This mode has no 0.8 pruning step, so after warm-up all three
				// weights always come from the pairwise products, and no coefficient involving
				// predictor 3 is touched.
				case 19:
					p_m->sum_z1z2_all[px] = (float)(p_m->sum_z1z2_all[px] + (double)p_m->err2a * p_m->err2b);
					p_m->sum_z1z4_all[px] = (float)(p_m->sum_z1z4_all[px] + (double)p_m->err2a * p_m->err_R);
					p_m->sum_z2z4_all[px] = (float)(p_m->sum_z2z4_all[px] + (double)p_m->err2b * p_m->err_R);
					if (count_px[px] >= 5u)
					{
						p_m->corr_coef_12[px] = (float)(p_m->sum_z1z2_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z22_all[px]));
						p_m->corr_coef_14[px] = (float)(p_m->sum_z1z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z42_all[px]));
						p_m->corr_coef_24[px] = (float)(p_m->sum_z2z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z42_all[px]));
						b12 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_12[px])));
						b14 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_14[px])));
						b24 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_24[px])));
						g = (float)(Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x1x_all[px], b12) * Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x1x_all[px], b14));
						e = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x2x_all[px], b12) * Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x2x_all[px], b24));
						d = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x4x_all[px], b14) * Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x4x_all[px], b24));
					}
					else
					{
						d = (float)0.333333343267441d;
						e = d;
						g = e;
					}
					break;
				// All four predictors: every one of the six cross sums advances, but only
				// corr_coef_12, corr_coef_14 and corr_coef_24 are recomputed on every call. The
				// coefficients involving predictor 3 are computed only on the paths below that use
				// them.
				case 23:
					p_m->sum_z1z2_all[px] = (float)(p_m->sum_z1z2_all[px] + (double)p_m->err2a * p_m->err2b);
					p_m->sum_z1z4_all[px] = (float)(p_m->sum_z1z4_all[px] + (double)p_m->err2a * p_m->err_R);
					p_m->sum_z1z3_all[px] = (float)(p_m->sum_z1z3_all[px] + (double)p_m->err2a * p_m->err_TM);
					p_m->sum_z2z4_all[px] = (float)(p_m->sum_z2z4_all[px] + (double)p_m->err2b * p_m->err_R);
					p_m->sum_z2z3_all[px] = (float)(p_m->sum_z2z3_all[px] + (double)p_m->err2b * p_m->err_TM);
					p_m->sum_z3z4_all[px] = (float)(p_m->sum_z3z4_all[px] + (double)p_m->err_TM * p_m->err_R);
					if (count_px[px] >= 5u)
					{
						p_m->corr_coef_12[px] = (float)(p_m->sum_z1z2_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z22_all[px]));
						p_m->corr_coef_14[px] = (float)(p_m->sum_z1z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z42_all[px]));
						p_m->corr_coef_24[px] = (float)(p_m->sum_z2z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z42_all[px]));
						// The all-four mode first prunes by the 1-2 correlation, then by 1-4, then
						// by 2-4. Each surviving pair is checked again against the fourth
						// predictor before falling back to a pair or a triple with predictor 3.
						// Predictor 3 is never pruned on any path.
						if ((double)p_m->corr_coef_12[px] > 0.8d)
						{
							// Predictors 1 and 2 are too alike and predictor 1 is kept. Next comes
							// the 1-4 test: if that correlation also exceeds 0.8, the smaller of
							// S1 and S4 survives and pairs with predictor 3; otherwise predictors
							// 1, 3 and 4 form a triple.
							if (p_m->sum_abs_x1x_all[px] <= p_m->sum_abs_x2x_all[px])
							{
								p_m->corr_coef_14[px] = (float)(p_m->sum_z1z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z42_all[px]));
								if ((double)p_m->corr_coef_14[px] > 0.8d)
								{
									if (p_m->sum_abs_x1x_all[px] <= p_m->sum_abs_x4x_all[px])
									{
										p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
										b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
										g = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b);
										c = (float)Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b);
									}
									else
									{
										p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
										b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
										c = (float)Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b);
										d = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b);
									}
								}
								else
								{
									p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
									p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
									b14 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_14[px])));
									b13 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
									b34 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
									g = (float)(Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x1x_all[px], b14) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b13));
									d = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x4x_all[px], b14) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b34));
									c = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b13) * Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b34));
								}
							}
							else
							{
								// Predictor 2 beat predictor 1, so the same test is made between
								// predictors 2 and 4. A strong 2-4 correlation leaves a pair with
								// predictor 3; otherwise predictors 2, 3 and 4 form a triple, and
								// coeff_2a becomes 0.
								p_m->corr_coef_24[px] = (float)(p_m->sum_z2z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z42_all[px]));
								if ((double)p_m->corr_coef_24[px] > 0.8d)
								{
									if (p_m->sum_abs_x2x_all[px] <= p_m->sum_abs_x4x_all[px])
									{
										p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
										b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
										e = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b);
										c = (float)Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b);
									}
									else
									{
										p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
										b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
										c = (float)Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b);
										d = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b);
									}
								}
								else
								{
									p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
									p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
									b24 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_24[px])));
									b23 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
									b34 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
									e = (float)(Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x2x_all[px], b24) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b23));
									d = (float)(Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x4x_all[px], b24) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b34));
									c = (float)(Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b23) * Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b34));
								}
							}
						}
						else if ((double)p_m->corr_coef_14[px] > 0.8d)
						{
							// Reached when r12 is at most 0.8 but r14 exceeds it. With S1 ≤ S4
							// predictor 4 is dropped and the 1-2 test follows; otherwise predictor
							// 1 is dropped and the 2-4 test follows.
							if (p_m->sum_abs_x1x_all[px] <= p_m->sum_abs_x4x_all[px])
							{
								p_m->corr_coef_12[px] = (float)(p_m->sum_z1z2_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z22_all[px]));
								if ((double)p_m->corr_coef_12[px] > 0.8d)
								{
									if (p_m->sum_abs_x1x_all[px] <= p_m->sum_abs_x2x_all[px])
									{
										p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
										b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
										g = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b);
										c = (float)Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b);
									}
									else
									{
										p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
										b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
										e = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b);
										c = (float)Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b);
									}
								}
								else
								{
									p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
									p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
									b12 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_12[px])));
									b13 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
									b23 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
									g = (float)(Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x1x_all[px], b12) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b13));
									e = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x2x_all[px], b12) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b23));
									c = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b13) * Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b23));
								}
							}
							else
							{
								// Predictor 1 is out here. The 2-4 correlation, recomputed from
								// the same sums as above, chooses between the better of predictors
								// 2 and 4 paired with predictor 3, or the triple 2, 3, 4.
								p_m->corr_coef_24[px] = (float)(p_m->sum_z2z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z42_all[px]));
								if ((double)p_m->corr_coef_24[px] > 0.8d)
								{
									if (p_m->sum_abs_x2x_all[px] <= p_m->sum_abs_x4x_all[px])
									{
										p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
										b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
										e = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b);
										c = (float)Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b);
									}
									else
									{
										p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
										b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
										c = (float)Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b);
										d = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b);
									}
								}
								else
								{
									p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
									p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
									b24 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_24[px])));
									b23 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
									b34 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
									e = (float)(Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x2x_all[px], b24) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b23));
									d = (float)(Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x4x_all[px], b24) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b34));
									c = (float)(Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b23) * Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b34));
								}
							}
						}
						else if ((double)p_m->corr_coef_24[px] > 0.8d)
						{
							// Reached only when r12 and r14 are both at most 0.8 and r24 exceeds
							// it. S2 ≤ S4 drops predictor 4 and leads to the 1-2 test; otherwise
							// predictor 2 is dropped and the 1-4 test follows.
							if (p_m->sum_abs_x2x_all[px] <= p_m->sum_abs_x4x_all[px])
							{
								p_m->corr_coef_12[px] = (float)(p_m->sum_z1z2_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z22_all[px]));
								if ((double)p_m->corr_coef_12[px] > 0.8d)
								{
									if (p_m->sum_abs_x1x_all[px] <= p_m->sum_abs_x2x_all[px])
									{
										p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
										b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
										g = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b);
										c = (float)Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b);
									}
									else
									{
										p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
										b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
										e = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b);
										c = (float)Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b);
									}
								}
								else
								{
									p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
									p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
									b12 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_12[px])));
									b13 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
									b23 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
									g = (float)(Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x1x_all[px], b12) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b13));
									e = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x2x_all[px], b12) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b23));
									c = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b13) * Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b23));
								}
							}
							else
							{
								p_m->corr_coef_14[px] = (float)(p_m->sum_z1z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z42_all[px]));
								if ((double)p_m->corr_coef_14[px] > 0.8d)
								{
									if (p_m->sum_abs_x1x_all[px] <= p_m->sum_abs_x4x_all[px])
									{
										p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
										b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
										g = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b);
										c = (float)Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b);
									}
									else
									{
										p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
										b = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
										c = (float)Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b);
										d = (float)Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b);
									}
								}
								else
								{
									p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
									p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
									b14 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_14[px])));
									b13 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
									b34 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
									g = (float)(Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x1x_all[px], b14) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b13));
									d = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x4x_all[px], b14) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b34));
									c = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b13) * Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b34));
								}
							}
						}
						else
						{
							// No tested pair exceeds 0.8, so all four predictors stay and each raw
							// weight is a product of three ratio powers, one per rival. If all
							// four absolute sums are equal, every ratio is 1, so each raw weight
							// is 1 and each coefficient becomes 0.25 whatever the exponents.
							p_m->corr_coef_13[px] = (float)(p_m->sum_z1z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z2_all[px] * p_m->sum_z32_all[px]));
							p_m->corr_coef_23[px] = (float)(p_m->sum_z2z3_all[px] / (double)(float)Math.Sqrt(p_m->sum_z22_all[px] * p_m->sum_z32_all[px]));
							p_m->corr_coef_34[px] = (float)(p_m->sum_z3z4_all[px] / (double)(float)Math.Sqrt(p_m->sum_z32_all[px] * p_m->sum_z42_all[px]));
							b12 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_12[px])));
							b14 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_14[px])));
							b13 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_13[px])));
							b24 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_24[px])));
							b23 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_23[px])));
							b34 = Math.Min(16.0d, 1.0d / (a - Math.Abs((double)p_m->corr_coef_34[px])));
							g = (float)(Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x1x_all[px], b12) * Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x1x_all[px], b14) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x1x_all[px], b13));
							e = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x2x_all[px], b12) * Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x2x_all[px], b24) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x2x_all[px], b23));
							d = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x4x_all[px], b14) * Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x4x_all[px], b24) * Math.Pow(p_m->sum_abs_x3x_all[px] / p_m->sum_abs_x4x_all[px], b34));
							c = (float)(Math.Pow(p_m->sum_abs_x1x_all[px] / p_m->sum_abs_x3x_all[px], b13) * Math.Pow(p_m->sum_abs_x2x_all[px] / p_m->sum_abs_x3x_all[px], b23) * Math.Pow(p_m->sum_abs_x4x_all[px] / p_m->sum_abs_x3x_all[px], b34));
						}
					}
					else
					{
						// 0.25 is already the final share, though after normalisation only the
						// equality of the four values matters.
						c = 0.25f;
						d = c;
						e = d;
						g = e;
					}
					break;
			}

			// halving of the statistics
			if (p_m->count_all[px] == 128)
			{
				// The trigger is an exact match, and count_all drops to 64 below, so once
				// count_all reaches 128 the halving recurs after every further 64 updates of that
				// context. It runs after this call's raw weights are formed, so it changes only
				// the weights of later calls. Contexts at or beyond num_contexts never reach this
				// block, so their count_all is never halved.
				p_m->sum_abs_x1x_all[px] /= 2.0d;
				// The floor keeps the absolute and squared sums strictly positive, so the ratios
				// and square roots above never divide by zero after decay. The cross sums below
				// are not floored, because they may legitimately be negative.
				if (p_m->sum_abs_x1x_all[px] < 1E-05f)
				{
					p_m->sum_abs_x1x_all[px] = 1E-05f;
				}
				p_m->sum_abs_x2x_all[px] /= 2.0d;
				if (p_m->sum_abs_x2x_all[px] < 1E-05f)
				{
					p_m->sum_abs_x2x_all[px] = 1E-05f;
				}
				p_m->sum_abs_x4x_all[px] /= 2.0d;
				if (p_m->sum_abs_x4x_all[px] < 1E-05f)
				{
					p_m->sum_abs_x4x_all[px] = 1E-05f;
				}
				p_m->sum_abs_x3x_all[px] /= 2.0d;
				if (p_m->sum_abs_x3x_all[px] < 1E-05f)
				{
					p_m->sum_abs_x3x_all[px] = 1E-05f;
				}
				// The squared sums are floats and are halved in float arithmetic, unlike the
				// double absolute sums above.
				p_m->sum_z2_all[px] /= 2.0f;
				if (p_m->sum_z2_all[px] < 1E-05f)
				{
					p_m->sum_z2_all[px] = 1E-05f;
				}
				p_m->sum_z22_all[px] /= 2.0f;
				if (p_m->sum_z22_all[px] < 1E-05f)
				{
					p_m->sum_z22_all[px] = 1E-05f;
				}
				p_m->sum_z42_all[px] /= 2.0f;
				if (p_m->sum_z42_all[px] < 1E-05f)
				{
					p_m->sum_z42_all[px] = 1E-05f;
				}
				p_m->sum_z32_all[px] /= 2.0f;
				if (p_m->sum_z32_all[px] < 1E-05f)
				{
					p_m->sum_z32_all[px] = 1E-05f;
				}
				// Halving the cross sums together with the squared sums leaves each correlation
				// unchanged: the numerator and the square root of the product of two halved sums
				// both shrink by 2. Example: cross 6 with squares 9 and 4 gives 6/√36 = 1, and
				// after halving 3/√(4.5·2) = 1. The ratio shifts only where a floor lifts a
				// squared sum.
				p_m->sum_z1z2_all[px] /= 2.0f;
				p_m->sum_z1z4_all[px] /= 2.0f;
				p_m->sum_z1z3_all[px] /= 2.0f;
				p_m->sum_z2z4_all[px] /= 2.0f;
				p_m->sum_z2z3_all[px] /= 2.0f;
				p_m->sum_z3z4_all[px] /= 2.0f;
				// The shift halves the count in step with the sums, so 128 becomes 64.
				p_m->count_all[px] >>= 1;
			}
			// Normalises the raw weights so the active ones sum to 1. Each weight goes into its
			// own slot: predictor 1 to coeff_2a, predictor 2 to coeff_2b, predictor 3 to coeff_TM
			// and predictor 4 to coeff_R.
			switch (pred_mode)
			{
				case 3: // eq (42)
					// Only the slots of the active predictors are written. The other coeff arrays
					// keep whatever values this context held before, in every case of this switch.
					f = (float)(g + (double)e);
					// The 1e-9 floor on the total avoids dividing by zero when every raw weight
					// has underflowed to 0.
					p_m->coeff_2a[px] = (float)((double)g / (double)Math.Max(1E-09f, f));
					p_m->coeff_2b[px] = (float)((double)e / (double)Math.Max(1E-09f, f));
					break;
				case 5:
					f = (float)(g + (double)c);
					p_m->coeff_2a[px] = (float)((double)g / (double)Math.Max(1E-09f, f));
					p_m->coeff_TM[px] = (float)((double)c / (double)Math.Max(1E-09f, f));
					break;
				case 17:
					f = (float)(g + (double)d);
					p_m->coeff_2a[px] = (float)((double)g / (double)Math.Max(1E-09f, f));
					p_m->coeff_R[px] = (float)((double)d / (double)Math.Max(1E-09f, f));
					break;
				case 6:
					f = (float)(e + (double)c);
					p_m->coeff_2b[px] = (float)((double)e / (double)Math.Max(1E-09f, f));
					p_m->coeff_TM[px] = (float)((double)c / (double)Math.Max(1E-09f, f));
					break;
				case 18:
					f = (float)(e + (double)d);
					p_m->coeff_2b[px] = (float)((double)e / (double)Math.Max(1E-09f, f));
					p_m->coeff_R[px] = (float)((double)d / (double)Math.Max(1E-09f, f));
					break;
				case 20:
					f = (float)(c + (double)d);
					p_m->coeff_TM[px] = (float)((double)c / (double)Math.Max(1E-09f, f));
					p_m->coeff_R[px] = (float)((double)d / (double)Math.Max(1E-09f, f));
					break;
				case 7:
					// The "* 1.0" promotes the last term to double, so the whole sum is formed in
					// double before the cast to float.
					f = (float)(g + (double)e + c * 1.0);
					p_m->coeff_2a[px] = (float)((double)g / (double)Math.Max(1E-09f, f));
					p_m->coeff_2b[px] = (float)((double)e / (double)Math.Max(1E-09f, f));
					p_m->coeff_TM[px] = (float)((double)c / (double)Math.Max(1E-09f, f));
					break;
				case 19:
					f = (float)(g + (double)e + d * 1.0);
					p_m->coeff_2a[px] = (float)((double)g / (double)Math.Max(1E-09f, f));
					p_m->coeff_2b[px] = (float)((double)e / (double)Math.Max(1E-09f, f));
					p_m->coeff_R[px] = (float)((double)d / (double)Math.Max(1E-09f, f));
					break;
				case 21:
					f = (float)(g + (double)c + d * 1.0);
					p_m->coeff_2a[px] = (float)((double)g / (double)Math.Max(1E-09f, f));
					p_m->coeff_TM[px] = (float)((double)c / (double)Math.Max(1E-09f, f));
					p_m->coeff_R[px] = (float)((double)d / (double)Math.Max(1E-09f, f));
					break;
				case 22:
					f = (float)(e + (double)c + d * 1.0);
					p_m->coeff_2b[px] = (float)((double)e / (double)Math.Max(1E-09f, f));
					p_m->coeff_TM[px] = (float)((double)c / (double)Math.Max(1E-09f, f));
					p_m->coeff_R[px] = (float)((double)d / (double)Math.Max(1E-09f, f));
					break;
				case 23:
					// With all four active, the four coefficients written here sum to 1 up to
					// float rounding. A pruned predictor's slot receives exactly 0, because its
					// raw weight stayed 0.
					f = (float)(g + (double)e + c + d * 1.0);
					p_m->coeff_2a[px] = (float)((double)g / (double)Math.Max(1E-09f, f));
					p_m->coeff_2b[px] = (float)((double)e / (double)Math.Max(1E-09f, f));
					p_m->coeff_TM[px] = (float)((double)c / (double)Math.Max(1E-09f, f));
					p_m->coeff_R[px] = (float)((double)d / (double)Math.Max(1E-09f, f));
					break;
				default:
					// Modes without a blending rule leave every coeff array as it was.
					f = 0;
					break;
			}
			// These long-run totals start only after the 5-sample warm-up and are never halved.
			// They grow without bound for as long as the context is used.
			if (count_px[px] >= 5u)
			{
				// Signed errors are added, so positive and negative errors cancel. Each total is
				// the net error of that predictor for this context since the warm-up ended.
				if (0 != (pred_mode & 1))
				{
					p_m->pred2a3[px] = (float)(p_m->pred2a3[px] + (double)p_m->err2a);
				}
				if (0 != (pred_mode & 2))
				{
					p_m->pred2b3[px] = (float)(p_m->pred2b3[px] + (double)p_m->err2b);
				}
				if (0 != (pred_mode & 4))
				{
					p_m->pred_TMx[px] = (float)(p_m->pred_TMx[px] + (double)p_m->err_TM);
				}
				if (0 != (pred_mode & 16))
				{
					p_m->pred_R3[px] = (float)(p_m->pred_R3[px] + (double)p_m->err_R);
				}
				// Float absolute totals exist only for predictors 1, 2 and 4. Predictor 3 has no
				// float counterpart in META_PRED, only its decaying double sum.
				if (0 != (pred_mode & 1))
				{
					p_m->sum_abs_x1x[px] = (float)(p_m->sum_abs_x1x[px] + (double)Math.Abs(p_m->err2a));
				}
				if (0 != (pred_mode & 2))
				{
					p_m->sum_abs_x2x[px] = (float)(p_m->sum_abs_x2x[px] + (double)Math.Abs(p_m->err2b));
				}
				if (0 != (pred_mode & 16))
				{
					p_m->sum_abs_x4x[px] = (float)(p_m->sum_abs_x4x[px] + (double)Math.Abs(p_m->err_R));
				}
				// After warm-up, |err| of the final prediction is added on every call whatever
				// pred_mode is, and the total is kept as an int.
				p_m->sum_abs_e[px] += Math.Abs(p_m->err);
			}
			// Running sum of the current error over all contexts. It is not indexed by px and is
			// not limited to the warm-up-complete contexts.
			p_m->predictor += (float)p_m->err;
		}
	}

	/// <summary>
	/// Fixed-size block of per-context statistics for blending up to four predictors; each fixed
	/// array holds 300 contexts, so every index used with it must be below 300, and fixed buffers
	/// are not bounds-checked. Offsets are explicit: a float array takes 1200 bytes and a double
	/// array 2400, so resizing or adding a field means shifting every later offset and the total
	/// Size.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 44456)]
	internal unsafe struct META_PRED
	{
		[FieldOffset(0)] public int pred; // final prediction, rounded and clamped
		[FieldOffset(4)] public int serr; // err wrapped into the alphabet
		[FieldOffset(8)] public int err; // prediction error of the current optimal predictor
		/// <summary>
		/// The four float predictions sit in the same 1, 2, 4, 3 order as the error fields that
		/// follow.
		/// </summary>
		[FieldOffset(12)] public float pred2a;
		[FieldOffset(16)] public float pred2b;
		[FieldOffset(20)] public float pred_R;
		[FieldOffset(24)] public float pred_TM;
		[FieldOffset(28)] public float fpred; // blended prediction
		/// <summary>
		/// The field order differs from the numbering: err_R belongs to the 4th predictor and
		/// err_TM to the 3rd.
		/// </summary>
		[FieldOffset(32)] public float err2a; // 1st predictor error
		[FieldOffset(36)] public float err2b; // 2nd predictor error
		[FieldOffset(40)] public float err_R; // 4th predictor error
		[FieldOffset(44)] public float err_TM; // 3rd predictor error
		/// <summary>
		/// The four bias arrays follow in the same 1, 2, 4, 3 order, 1200 bytes apart at 48, 1248,
		/// 2448 and 3648. They end at 4848, where count_all starts.
		/// </summary>
		[FieldOffset(48)] public fixed float pred2a3[300]; // bias sums
		[FieldOffset(1248)] public fixed float pred2b3[300];
		[FieldOffset(2448)] public fixed float pred_R3[300];
		[FieldOffset(3648)] public fixed float pred_TMx[300];
		/// <summary>
		/// exp_coeff covers exactly the 4800 bytes of coeff_2a, coeff_2b, coeff_R and coeff_TM, so
		/// exp_coeff[300·k + px] is the same float as the k-th of those arrays at px. For example,
		/// coeff_R[7] is exp_coeff[607]. A write through either name changes both.
		/// </summary>
		[FieldOffset(30052)] public fixed float exp_coeff[1200]; // coeff_2a, coeff_2b, coeff_R, coeff_TM as one array
		/// <summary>
		/// This int takes the 4 bytes between the end of coeff_TM (33652 + 1200 = 34852) and the
		/// first double array.
		/// </summary>
		[FieldOffset(34852)] public int use_meta_pred_TM;
		/// <summary>
		/// Declaration order is not memory order: count_all is declared after exp_coeff but lies at
		/// 4848, straight after pred_TMx. A new field must be placed by its offset, not by its
		/// position in this list.
		/// </summary>
		[FieldOffset(4848)] public fixed int count_all[300];
		/// <summary>
		/// The squared-error sums run in the order of predictors 1, 2, 4, 3: sum_z2_all takes
		/// err2a, sum_z22_all err2b, sum_z42_all err_R and sum_z32_all err_TM.
		/// </summary>
		[FieldOffset(6048)] public fixed float sum_z2_all[300]; // sums of squared prediction errors, used for weights calculation
		[FieldOffset(7248)] public fixed float sum_z22_all[300];
		[FieldOffset(8448)] public fixed float sum_z42_all[300];
		[FieldOffset(9648)] public fixed float sum_z32_all[300];
		/// <summary>
		/// There are six cross sums, one per predictor pair and named by the pair's numbers. They
		/// are signed and get no floor when halved.
		/// </summary>
		[FieldOffset(10848)] public fixed float sum_z1z2_all[300];
		[FieldOffset(12048)] public fixed float sum_z1z4_all[300];
		[FieldOffset(13248)] public fixed float sum_z1z3_all[300];
		[FieldOffset(14448)] public fixed float sum_z2z4_all[300];
		[FieldOffset(15648)] public fixed float sum_z2z3_all[300];
		[FieldOffset(16848)] public fixed float sum_z3z4_all[300];
		/// <summary>
		/// Each coefficient is stored as a float per context and is rewritten only on the update
		/// paths that need it, so a read may return a value from an earlier call.
		/// </summary>
		[FieldOffset(18048)] public fixed float corr_coef_12[300]; // correlation coefficients for combination weight estimation
		[FieldOffset(19248)] public fixed float corr_coef_14[300];
		[FieldOffset(20448)] public fixed float corr_coef_13[300];
		[FieldOffset(21648)] public fixed float corr_coef_24[300];
		[FieldOffset(22848)] public fixed float corr_coef_23[300];
		[FieldOffset(24048)] public fixed float corr_coef_34[300];
		/// <summary>
		/// These float totals differ from the double *_all sums: they start after the 5-update
		/// warm-up of count_px, are never halved, and feed no weight in the update method.
		/// </summary>
		[FieldOffset(25248)] public fixed float sum_abs_x1x[300];
		[FieldOffset(26448)] public fixed float sum_abs_x2x[300];
		[FieldOffset(27648)] public fixed float sum_abs_x4x[300];
		/// <summary>
		/// Integer sum of |e|; it can overflow after very many large errors.
		/// </summary>
		[FieldOffset(28848)] public fixed int sum_abs_e[300]; // accumulated absolute prediction error of the current optimal prediction
		/// <summary>
		/// A single float shared by every context, unlike the per-context arrays around it.
		/// </summary>
		[FieldOffset(30048)] public float predictor; // meta predictor
		[FieldOffset(30052)] public fixed float coeff_2a[300]; //    optimal combination weight
		[FieldOffset(31252)] public fixed float coeff_2b[300]; //    optimal combination weight
		[FieldOffset(32452)] public fixed float coeff_R[300]; //    optimal combination weight
		[FieldOffset(33652)] public fixed float coeff_TM[300]; //    optimal combination weight
		/// <summary>
		/// The double arrays start at 34856 rather than 34852, which keeps them on an 8-byte
		/// boundary.
		/// </summary>
		[FieldOffset(34856)] public fixed double sum_abs_x1x_all[300];
		/// <summary>
		/// The four double arrays run in the order 1, 2, 4, 3 and end at 42056 + 2400 = 44456,
		/// exactly the declared Size.
		/// </summary>
		[FieldOffset(37256)] public fixed double sum_abs_x2x_all[300];
		[FieldOffset(39656)] public fixed double sum_abs_x4x_all[300];
		[FieldOffset(42056)] public fixed double sum_abs_x3x_all[300];
	}
}
