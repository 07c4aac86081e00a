/*
 * Event handlers of the settings dialog keep its controls consistent and move the user's choices
 * into the AutoConfig block that autoC points to, the block Program.Run declares on its stack and
 * later passes to EncodePic. The prediction buttons write rct_auto_pred_mode, and sometimes the
 * colour transform table, into autoC at once and call InsertRCT. buttonOK_Click copies every other
 * control only when the dialog is confirmed. The check-box handlers enable or disable dependent
 * groups, mostly only in TSIP mode. OK, Auto and Cancel leave result at 1, 2 or 0, and Program.Run
 * goes on only for 1 or 2.
 */
using System;
using System.Windows.Forms;

namespace galrevo {
	public partial class ConfigForm : System.Windows.Forms.Form {
		/// <summary>
		/// Sets the button label on both check and uncheck, because CheckedChanged fires for
		/// either. The external and H.26x predictors show "Next" instead of "Compress", since a
		/// further step follows.
		/// </summary>
		private  unsafe void  radioButtonExtern_CheckedChanged(System.Object sender, System.EventArgs e) {
			buttonOK.Text = "Next";
			// The mode is written and the RCT list refreshed only when this button becomes
			// checked. This avoids a second update when the previous choice is cleared.
			if (radioButtonExtern.Checked) {
				// Program.Run compares rct_auto_pred_mode with LOCO_EXTERN after this dialog
				// closes. Only then does it show the ExternalPrediction dialog and pass its
				// parameters to EncodePic, which is the further step the Next label announces.
				autoC->rct_auto_pred_mode = ContextMixing.LOCO_EXTERN;
				// InsertRCT gets autoC after the mode is written, so it sees the new prediction
				// mode. Unlike the NoPred handler, this one does not call getSelectedRCT first.
				InsertRCT(autoC);
			}
		}

		/// <summary>
		/// This follows the same pattern as the external predictor: the label is set on every
		/// event, while the mode write and the refresh wait for the checked state.
		/// </summary>
		private unsafe void  radioButtonH26x_CheckedChanged(System.Object sender, System.EventArgs e) {
			buttonOK.Text = "Next";
			if (radioButtonH26x.Checked) {
				// Program.Run shows a second dialog only for LOCO_EXTERN, so with LOCO_26x the
				// picture is encoded as soon as this dialog closes with OK or Auto.
				autoC->rct_auto_pred_mode = ContextMixing.LOCO_26x;
				InsertRCT(autoC);
			}
		}

		private unsafe void  radioButtonLeftNeighbour_CheckedChanged(System.Object sender, System.EventArgs e) {
			buttonOK.Text = "Compress";
			if (radioButtonLeftNeighbour.Checked) {
				// Modes LOCO_NO_PRED to LOCO_MEDPAETH lead straight to "Compress".
				autoC->rct_auto_pred_mode = ContextMixing.LOCO_LEFT_NEIGH;
				// As with the other predictors, InsertRCT runs only on the checked event.
				// Switching from one predictor to another therefore refreshes the list at most
				// once, from the handler of the newly checked button.
				InsertRCT(autoC);
			}
		}

		/// <summary>
		/// Unlike the other prediction handlers, this one also manages the colour transform table.
		/// Checking NoPred swaps in nopred_rct_auto_pred_table, and clearing it restores
		/// last_rct_auto_pred_table.
		/// </summary>
		private unsafe void  radioButtonNoPred_CheckedChanged(System.Object sender, System.EventArgs e) {
			buttonOK.Text = "Compress";
			// This runs before the NoPred test, so it runs on both check and uncheck. It first
			// writes the table picked in the colour-space group into rct_auto_pred_table. The
			// branches below may then replace it.
			getSelectedRCT();
			// Traced through both branches, the table always ends as nopred_rct_auto_pred_table
			// when NoPred is checked and as last_rct_auto_pred_table when it is cleared. What
			// getSelectedRCT wrote to the table only decides whether InsertRCT runs, while its
			// rct_inv_mode write remains.
			if (radioButtonNoPred.Checked) {
				autoC->rct_auto_pred_mode = ContextMixing.LOCO_NO_PRED;
				// NoPred was just selected. Switch to the no-prediction table, and refresh the RCT
				// list only if the table actually changed. This avoids a redundant InsertRCT call.
				if (autoC->rct_auto_pred_table != autoC->nopred_rct_auto_pred_table) {
					// Example: with nopred_rct_auto_pred_table at 0 and the RGB button checked,
					// getSelectedRCT writes 1. The values differ, so the table becomes 0 and
					// InsertRCT runs. Had the colour-space group been disabled, getSelectedRCT
					// would already have written 0 and InsertRCT would be skipped.
					autoC->rct_auto_pred_table = autoC->nopred_rct_auto_pred_table;
					InsertRCT(autoC);
				}
			} else if (autoC->rct_auto_pred_table != autoC->last_rct_auto_pred_table) {
				// Clearing NoPred does not call InsertRCT here. Each of the other prediction
				// handlers shown calls it when its own button becomes checked.
				autoC->rct_auto_pred_table = autoC->last_rct_auto_pred_table;
			}

		}

		/// <summary>
		/// MED, MED-Paeth and Paeth work like the left-neighbour handler: the label reads Compress
		/// on every event, and the mode and RCT refresh happen on the checked one.
		/// </summary>
		private unsafe void  radioButtonMED_CheckedChanged(System.Object sender, System.EventArgs e) {
			buttonOK.Text = "Compress";
			if (radioButtonMED.Checked) {
				autoC->rct_auto_pred_mode = ContextMixing.LOCO_MED;
				InsertRCT(autoC);
			}
		}

		private unsafe void  radioButtonMEDPAETH_CheckedChanged(System.Object sender, System.EventArgs e) {
			buttonOK.Text = "Compress";
			if (radioButtonMEDPAETH.Checked) {
				autoC->rct_auto_pred_mode = ContextMixing.LOCO_MEDPAETH;
				InsertRCT(autoC);
			}
		}

		private unsafe void  radioButtonPaeth_CheckedChanged(System.Object sender, System.EventArgs e) {
			buttonOK.Text = "Compress";
			if (radioButtonPaeth.Checked) {
				// Program.Run writes rct_auto_pred_mode into the log line as the prediction, so
				// the mode chosen here appears there when logging is on.
				autoC->rct_auto_pred_mode = ContextMixing.LOCO_PRED_PAETH;
				InsertRCT(autoC);
			}
		}

		/// <summary>
		/// Nothing is done on this event. The T4 choice reaches autoC only in buttonOK_Click, which
		/// copies checkBoxT4.Checked into useT4.
		/// </summary>
		private  void  checkBoxT4_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Takes effect only in TSIP mode. Checking Skip Precoding disables all precoding
		/// sub-options, and unchecking it enables them again.
		/// </summary>
		private  void  checkBoxSkipPrecoding_CheckedChanged(System.Object sender, System.EventArgs e) {
			// The sender is cast to CheckBox, so any other sender type throws
			// InvalidCastException. Outside TSIP mode the event changes nothing, and the
			// sub-options keep whatever Enabled state they already had.
			if (radioButtonTSIPmode.Checked) {
				// When Skip Post-BWT is checked, the group stays disabled whatever the state of
				// this box. This way, unchecking Skip Precoding cannot re-enable a stage the user
				// skipped.
				if (! checkBoxSkipPostBWT.Checked)
					groupBoxPostBWT.Enabled = ! ((CheckBox) sender).Checked;

				// These three follow the inverse of Skip Precoding. This handler never changes the
				// Enabled state of Skip Precoding itself.
				checkBoxSkipRLC.Enabled = ! ((CheckBox) sender).Checked;
				checkBoxSkipPostBWT.Enabled = ! ((CheckBox) sender).Checked;
				// Only Enabled changes. buttonOK_Click still copies skipRLC, skipPostBWT and
				// useZeroRLC from the Checked states of these boxes while they are disabled.
				checkBoxUseZeroRLC2.Enabled = ! ((CheckBox) sender).Checked;
			}
		}

		/// <summary>
		/// Example in TSIP mode with precoding active: checking Skip Post-BWT disables
		/// groupBoxPostBWT, and clearing it enables the group again. With Skip Precoding checked,
		/// the event leaves the group alone.
		/// </summary>
		private  void  checkBoxSkipPostBWT_CheckedChanged(System.Object sender, System.EventArgs e) {

			// The post-BWT group follows this box only when precoding itself is active in TSIP
			// mode. Otherwise the precoding handler controls the group.
			if (radioButtonTSIPmode.Checked && ! checkBoxSkipPrecoding.Checked)
				this.groupBoxPostBWT.Enabled = ! ((CheckBox) sender).Checked;
		}

		/// <summary>
		/// buttonOK_Click parses textBoxMTF into MoveToFront whether or not the box is enabled, so
		/// a disabled box still supplies its last number.
		/// </summary>
		private void  radioButtonMTF_CheckedChanged(System.Object sender, System.EventArgs e) {
			// The MTF parameter field can be edited only while MTF is the chosen stage.
			textBoxMTF.Enabled = ((RadioButton) sender).Checked;
		}

		private void  radioButtonIFC_CheckedChanged(System.Object sender, System.EventArgs e) {
			// Both IFC parameters apply only to IFC, so they are enabled and disabled together.
			textBoxIFCresetVal.Enabled = ((RadioButton) sender).Checked;
			// As with MTF, buttonOK_Click parses these boxes into iFreset and iFMaxCount even
			// while they are disabled.
			textBoxIFCmaxCount.Enabled = ((RadioButton) sender).Checked;
		}

		/// <summary>
		/// Program.Run treats any result other than 1 or 2 as a cancel and returns null without
		/// writing a file. The values the prediction handlers already wrote into autoC are then not
		/// used.
		/// </summary>
		private void  buttonCancel_Click(System.Object sender, System.EventArgs e) {
			// A result of 0 tells the caller the dialog was cancelled.
			result = 0;
			// Close ends the modal ShowDialog call in Program.Run, which then reads result.
			this.Close();
		}

		/// <summary>
		/// "Compress"/"Next": copies every control InsertParams filled back into the same autoC
		/// fields, the colour transform through getSelectedRCT. A result of 1 tells the caller to go on.
		/// </summary>
		private unsafe void  buttonOK_Click(System.Object sender, System.EventArgs e) {
			// histogramType 0 to 3 follows the four buttons in order. When none of them is
			// checked, the field keeps its value, and so do the other radio chains in this method.
			if (radioButtonHistogramNoneMod.Checked) autoC->histogramType = 0;
			else if (radioButtonHistogramCompaction.Checked) autoC->histogramType = 1;
			else if (radioButtonHistogramPermutation.Checked) autoC->histogramType = 2;
			else if (radioButtonHistogramPermuteTSP.Checked) autoC->histogramType = 3;

			// Each check box is copied even while disabled, so a box greyed out by the TSIP or
			// indexed-colour handlers still contributes its last Checked state.
			autoC->skipRLC = checkBoxSkipRLC.Checked;
			autoC->skipPostBWT = checkBoxSkipPostBWT.Checked;
			autoC->skipPrecode = checkBoxSkipPrecoding.Checked;
			autoC->useZeroRLC = checkBoxUseZeroRLC2.Checked;
			autoC->dirPredActive = checkBoxEnablePredA.Checked;
			autoC->dirPredBActive = checkBoxEnablePredB.Checked;
			autoC->PredRActive = checkBoxEnablePredR.Checked;
			autoC->tmActive = checkBoxEnableTM.Checked;
			autoC->constLines = checkBoxConstLines.Checked;
			autoC->useT4 = checkBoxT4.Checked;
			autoC->significanceFlagOn = checkBoxSignificance.Checked;
			autoC->colFlagsOn = checkBox_useColFlag.Checked;
			autoC->predFlagsOn = checkBox_usePredFlag.Checked;
			// HXCtolAuto and HXC2auto are stored as 1 or 0 rather than as bool, unlike the flags
			// above.
			autoC->HXCtolAuto = checkBoxHXCauto.Checked ? 1 : 0;
			autoC->HXC2auto = checkBoxHXC2auto.Checked ? 1 : 0;

			// A box that does not hold a number keeps the field's old value.
			ParseInto(textBoxHXCtolerance.Text, ref autoC->hxcTolerance);
			// Example: "12" stores 12, and " 7 " stores 7 because uint.TryParse allows surrounding
			// white space. "", "abc", "-3" or "4294967296" leave the field as it was.
			ParseInto(textBoxToleranceOffset1.Text, ref autoC->toleranceOffset1);
			ParseInto(textBoxToleranceOffset2.Text, ref autoC->toleranceOffset2);
			ParseInto(textBoxIncreaseFac.Text, ref autoC->incFactorPred);
			ParseInto(textBoxIncreaseFac2.Text, ref autoC->incFactorPred2);
			// The 24 HXC2 tolerances form a grid of indices 0 to 5 by the components R, G, B and
			// A. Each box is parsed on its own, so a bad entry leaves only its own field
			// unchanged.
			ParseInto(textBoxTol0R.Text, ref autoC->tolHXC2Pred0R);
			ParseInto(textBoxTol1R.Text, ref autoC->tolHXC2Pred1R);
			ParseInto(textBoxTol2R.Text, ref autoC->tolHXC2Pred2R);
			ParseInto(textBoxTol3R.Text, ref autoC->tolHXC2Pred3R);
			ParseInto(textBoxTol4R.Text, ref autoC->tolHXC2Pred4R);
			ParseInto(textBoxTol5R.Text, ref autoC->tolHXC2Pred5R);
			ParseInto(textBoxTol0G.Text, ref autoC->tolHXC2Pred0G);
			ParseInto(textBoxTol1G.Text, ref autoC->tolHXC2Pred1G);
			ParseInto(textBoxTol2G.Text, ref autoC->tolHXC2Pred2G);
			ParseInto(textBoxTol3G.Text, ref autoC->tolHXC2Pred3G);
			ParseInto(textBoxTol4G.Text, ref autoC->tolHXC2Pred4G);
			ParseInto(textBoxTol5G.Text, ref autoC->tolHXC2Pred5G);
			ParseInto(textBoxTol0B.Text, ref autoC->tolHXC2Pred0B);
			ParseInto(textBoxTol1B.Text, ref autoC->tolHXC2Pred1B);
			ParseInto(textBoxTol2B.Text, ref autoC->tolHXC2Pred2B);
			ParseInto(textBoxTol3B.Text, ref autoC->tolHXC2Pred3B);
			ParseInto(textBoxTol4B.Text, ref autoC->tolHXC2Pred4B);
			ParseInto(textBoxTol5B.Text, ref autoC->tolHXC2Pred5B);
			ParseInto(textBoxTol0A.Text, ref autoC->tolHXC2Pred0A);
			ParseInto(textBoxTol1A.Text, ref autoC->tolHXC2Pred1A);
			ParseInto(textBoxTol2A.Text, ref autoC->tolHXC2Pred2A);
			ParseInto(textBoxTol3A.Text, ref autoC->tolHXC2Pred3A);
			ParseInto(textBoxTol4A.Text, ref autoC->tolHXC2Pred4A);
			ParseInto(textBoxTol5A.Text, ref autoC->tolHXC2Pred5A);
			ParseInto(textBoxIFCresetVal.Text, ref autoC->iFreset);
			ParseInto(textBoxIFCmaxCount.Text, ref autoC->iFMaxCount);
			ParseInto(textBoxMTF.Text, ref autoC->MoveToFront);
			// The tile can only shrink: InsertParams took maxblockWidth from the proposed width.
			ParseInto(textBoxTileWidth.Text, ref autoC->maxTileWidth);
			// Example: with maxblockWidth at 640, typing 1000 stores 640 and typing 256 stores
			// 256. A box that does not parse keeps the earlier width, which is then clamped the
			// same way.
			if (autoC->maxTileWidth > maxblockWidth) autoC->maxTileWidth = maxblockWidth;

			// This runs after the prediction handlers. Whenever the colour-space group is enabled
			// and one of its buttons is checked, the button's table replaces the stored one,
			// including the nopred_rct_auto_pred_table written by the NoPred handler. With the
			// group disabled, the table becomes no_rct_auto_pred_table.
			getSelectedRCT();
			// With indexed colours checked, indexCoding becomes 1 and, because that box also
			// disables the colour-space group, getSelectedRCT has just set the table to
			// no_rct_auto_pred_table.
			autoC->indexCoding = checkBoxIndexedColours.Checked ? 1 : 0;
			autoC->indexAdjacency = checkBoxIndexedAdjacency.Checked ? 1 : 0;
			autoC->indexUseArith = checkBoxIndexedArith.Checked ? 1 : 0;
			// InsertParams shows every value but 1 as GRB, so GRB keeps such a value.
			if (radioButtonLuminanceSorting.Checked) autoC->paletteSortingType = 1;
			else if (radioButtonGRBSorting.Checked && autoC->paletteSortingType == 1) autoC->paletteSortingType = 0;

			// tableCoder is 0 for MTF, 1 for IFC and 2 for HXC3. The MTF and IFC buttons are also
			// the ones whose handlers enable their parameter boxes.
			if (radioButtonMTF.Checked) autoC->tableCoder = 0;
			else if (radioButtonIFC.Checked) autoC->tableCoder = 1;
			else if (radioButtonHXC3.Checked) autoC->tableCoder = 2;

			// cpalYYuuvv and cpalYYuuvv3 share one button: a stored cpalYYuuvv3 stays.
			if (radioButtonYuvYuvJointly.Checked) autoC->cpalInterleaving = Tile2.cpalYuvYuvJointly;
			else if (radioButtonYUVseparate.Checked) autoC->cpalInterleaving = Tile2.cpalYUVseparate;
			else if (radioButtonYYuvuv.Checked) autoC->cpalInterleaving = Tile2.cpalYYuvuv;
			else if (radioButtonYYuuvv.Checked && autoC->cpalInterleaving != Tile2.cpalYYuuvv3) autoC->cpalInterleaving = Tile2.cpalYYuuvv;

			// useSeparateChannelCoding is 1 for separate and 0 for joint coding of the channels.
			if (radioButtonSeparateCoding.Checked) autoC->useSeparateChannelCoding = 1;
			else if (radioButtonJointlyCoding.Checked) autoC->useSeparateChannelCoding = 0;
			// Any EOB_CODE but 0 means arithmetic coding, so a stored code stays.
			if (radioButtonArithmeticCoding.Checked && autoC->EOB_CODE == 0) autoC->EOB_CODE = 1;
			else if (radioButtonHuffmanCoding.Checked) autoC->EOB_CODE = 0;

			// Example: the HXC2 button stores 4. No button here stores 2, so a value of 2 already
			// in compressionMode stays when none of the six buttons is checked. Program.Run writes
			// this number to the log as the mode.
			if (radioButtonLOCOmode.Checked) autoC->compressionMode = 0;
			else if (radioButtonTSIPmode.Checked) autoC->compressionMode = 1;
			else if (radioButtonHXCmode.Checked) autoC->compressionMode = 3;
			else if (radioButtonHXC2mode.Checked) autoC->compressionMode = 4;
			else if (radioButtonBitPlaneMode.Checked) autoC->compressionMode = 5;
			else if (radioButtonCoBaLP2mode.Checked) autoC->compressionMode = 6;

			// Among these handlers only this one sets changedfile. After Auto, Program.Run falls
			// back to the input path with the .gal extension as long as changedfile is still null.
			changedfile = textBoxFilename.Text;
			// result is set only after every copy, so a result of 1 means autoC already holds the
			// dialog's values.
			result = 1;
			this.Close();
		}

		/// <summary>
		/// Every numeric box above goes through this helper. Only uint fields can be passed, and
		/// the field is written only when the whole text parses.
		/// </summary>
		private static void  ParseInto(string text, ref uint field) {
			uint value;
			if (uint.TryParse(text, out value))
				field = value;
		}

		/// <summary>
		/// Auto skips the copying in buttonOK_Click. The prediction handlers, however, have already
		/// written rct_auto_pred_mode and possibly the colour transform table into autoC while the
		/// dialog was open, so those choices still reach Program.Run.
		/// </summary>
		private void  buttonAuto_Click(System.Object sender, System.EventArgs e) {
			// A result of 2 lets the caller choose the settings; nothing is copied back.
			result = 2;
			this.Close();
		}

		/// <summary>
		/// Copies the colour-space radio selection into autoC. The chain is tested in order, and
		/// the first checked button wins. If the group is enabled but no listed button is checked,
		/// both the table and rct_inv_mode are left unchanged.
		/// </summary>
		private unsafe void  getSelectedRCT() {
			// checked_ is always true, so each comparison below is the same as testing Checked.
			bool checked_ = true;
			// The group is disabled while indexed colours are on, because
			// checkBoxIndexedColours_CheckedChanged clears Enabled. In that case no colour
			// transform table is used.
			if (groupBoxColourSpace.Enabled) {
				// Every RCT choice pairs its table with the same rct_inv_mode. Keep this pairing
				// if a new button is added to the chain.
				if (radioButtonRGB.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rgb_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA1_1.Checked == checked_) {
					// Example: A1_1 gives 12 × 0 + 1 + 1 = 2, the first of the A codes, right
					// after RGB's 1.
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_1_1_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA1_2.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_1_2_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA1_3.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_1_3_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA1_4.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_1_4_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA1_5.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_1_5_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA1_6.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_1_6_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA1_7.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_1_7_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA1_8.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_1_8_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA1_9.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_1_9_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA1_10.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_1_10_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA1_11.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_1_11_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA1_12.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_1_12_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA2_1.Checked == checked_) {
					// Row 2 starts at A2_1 = 12 × 1 + 1 + 1 = 14, so each new row of buttons jumps
					// by 12.
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_2_1_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA2_2.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_2_2_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA2_3.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_2_3_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA2_4.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_2_4_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA2_5.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_2_5_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA2_6.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_2_6_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA2_7.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_2_7_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA2_8.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_2_8_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA2_9.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_2_9_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA2_10.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_2_10_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA2_11.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_2_11_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA2_12.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_2_12_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA3_1.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_3_1_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA3_2.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_3_2_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA3_3.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_3_3_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA3_4.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_3_4_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA3_5.Checked == checked_) {
					// Example: A3_5 stores 12 × 2 + 5 + 1 = 30.
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_3_5_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA3_6.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_3_6_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA3_7.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_3_7_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA3_8.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_3_8_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA3_9.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_3_9_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA3_10.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_3_10_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA3_11.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_3_11_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA3_12.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_3_12_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA4_1.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_4_1_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA4_2.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_4_2_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA4_3.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_4_3_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA4_4.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_4_4_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA4_5.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_4_5_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA4_6.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_4_6_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA4_7.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_4_7_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA4_8.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_4_8_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA4_9.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_4_9_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA4_10.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_4_10_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA4_11.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_4_11_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA4_12.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_4_12_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA5_1.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_5_1_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA5_2.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_5_2_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA5_3.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_5_3_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA5_4.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_5_4_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA5_5.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_5_5_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA5_6.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_5_6_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA5_7.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_5_7_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA5_8.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_5_8_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA5_9.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_5_9_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA5_10.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_5_10_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA5_11.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_5_11_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA5_12.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_5_12_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA6_1.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_6_1_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA6_2.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_6_2_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA6_3.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_6_3_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA6_4.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_6_4_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA6_5.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_6_5_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA6_6.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_6_6_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA6_7.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_6_7_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA6_8.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_6_8_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA6_9.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_6_9_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA6_10.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_6_10_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA6_11.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_6_11_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA6_12.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_6_12_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA7_1.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_7_1_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA7_2.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_7_2_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA7_3.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_7_3_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA7_4.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_7_4_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA7_5.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_7_5_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA7_6.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_7_6_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA7_7.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_7_7_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA7_8.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_7_8_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA7_9.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_7_9_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA7_10.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_7_10_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA7_11.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_7_11_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA7_12.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_7_12_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA8_1.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_8_1_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA8_2.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_8_2_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA8_3.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_8_3_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA8_4.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_8_4_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA8_5.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_8_5_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA8_6.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_8_6_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA8_7.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_8_7_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA8_8.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_8_8_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA8_9.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_8_9_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA8_10.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_8_10_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA8_11.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_8_11_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA8_12.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_8_12_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA9_1.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_9_1_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA9_2.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_9_2_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA9_3.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_9_3_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA9_4.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_9_4_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA9_5.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_9_5_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA9_6.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_9_6_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA9_7.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_9_7_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA9_8.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_9_8_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA9_9.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_9_9_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA9_10.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_9_10_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA9_11.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_9_11_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonA9_12.Checked == checked_) {
					// A9_12 stores 109, the last A code. The B buttons below continue at 110.
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_9_12_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonB1_1.Checked == checked_) {
					// B1_1 stores 110. The B buttons take 110 to 118 in the order they are tested,
					// not by the numbers in their names.
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_b_1_1_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonB1_2.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_b_1_2_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonB2_1.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_b_2_1_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonB2_3.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_b_2_3_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonB3_2.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_b_3_2_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonB3_3.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_b_3_3_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonB4_1.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_b_4_1_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonB5_2.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_b_5_2_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonB6_3.Checked == checked_) {
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_b_6_3_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				} else if (radioButtonPEI09.Checked == checked_) {
					// PEI09 is the last button tested and stores 119, the highest table code.
					autoC->rct_auto_pred_table = RCT_AutoTable.rct_pei09_auto_pred_table;
					autoC->rct_inv_mode = (sbyte) (RCT_TransformMode.rct_forward_adjust);
				}
			} else {
				// Only the table is reset here. rct_inv_mode keeps whatever value it had from an
				// earlier call.
				autoC->rct_auto_pred_table = RCT_AutoTable.no_rct_auto_pred_table;
			}
		}

		/// <summary>
		/// The sorting choice is read only in buttonOK_Click, which stores 1 for luminance sorting.
		/// The two sorting handlers change nothing on the event itself.
		/// </summary>
		private  void  radioButtonGRBSorting_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		private  void  radioButtonLuminanceSorting_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Entering the colour-space group triggers nothing. Its selection is read by
		/// getSelectedRCT, which is called from buttonOK_Click and the NoPred handler.
		/// </summary>
		private  void  groupBoxColourSpace_Enter(System.Object sender, System.EventArgs e) {
		}

		private  void  groupBoxPrediction_Enter(System.Object sender, System.EventArgs e) {
		}

		private  void  groupBoxInterleavingMode_Enter(System.Object sender, System.EventArgs e) {
		}

		/// <summary>
		/// The interleaving buttons act only through buttonOK_Click, which maps them to the Tile2
		/// constants 0 to 3.
		/// </summary>
		private  void  radioButtonYuvYuvJointly_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		private  void  radioButtonYYuvuv_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		private  void  radioButtonYUVseparate_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Huffman coding takes effect when OK is pressed, which sets EOB_CODE to 0.
		/// </summary>
		private  void  radioButtonHuffmanCoding_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		/// <summary>
		/// CheckedChanged fires on clear as well, so in TSIP mode the group is enabled both when
		/// this button is checked and when it is cleared. Outside TSIP mode the group keeps its
		/// state.
		/// </summary>
		private  void  radioButtonAnyColour_CheckedChanged(System.Object sender, System.EventArgs e) {
			// Choosing any-colour mode in TSIP mode brings back the interleaving choice that
			// indexed colours turn off.
			if (radioButtonTSIPmode.Checked)
				groupBoxInterleavingMode.Enabled = true;
		}

		/// <summary>
		/// Compaction is the one histogram option disabled while indexed colours are on. Its event
		/// itself changes nothing.
		/// </summary>
		private  void  radioButtonHistogramCompaction_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		private  void  radioButtonHistogramPermutation_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		private  void  radioButtonHistogramNoneMod_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Skip RLC reaches autoC only through buttonOK_Click, where it is stored as skipRLC.
		/// </summary>
		private  void  checkBoxSkipRLC_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		private  void  radioButtonArithmeticCoding_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Separate or joint coding is copied into useSeparateChannelCoding when OK is pressed. No
		/// other control depends on it here.
		/// </summary>
		private  void  radioButtonSeparateCoding_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		private  void  radioButtonJointlyCoding_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		private  void  radioButtonYYuuvv_CheckedChanged(System.Object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Indexed (palette) colours and the colour-space transform exclude each other. Turning one
		/// on disables the controls of the other.
		/// </summary>
		private  void  checkBoxIndexedColours_CheckedChanged(System.Object sender, System.EventArgs e) {
			// The sender is cast without a check, so this handler expects a CheckBox. Any other
			// sender type throws InvalidCastException.
			CheckBox source = (CheckBox) sender;

			// Palette sorting and adjacency apply only to palette indices. They follow the box
			// directly and are enabled exactly while indexed colours are checked.
			groupBoxPaletteSorting.Enabled = source.Checked;
			checkBoxIndexedAdjacency.Enabled = source.Checked;
			// Disabling this group makes getSelectedRCT fall back to no_rct_auto_pred_table.
			groupBoxColourSpace.Enabled = ! source.Checked;
			// Histogram compaction is disabled here, not cleared. If it was checked,
			// buttonOK_Click still stores histogramType 1.
			radioButtonHistogramCompaction.Enabled = ! source.Checked;

			if (source.Checked) {
				// Interleaving of colour components does not apply to palette indices, so the
				// group is switched off while indexed colours are active.
				groupBoxInterleavingMode.Enabled = false;

				// The indexed arithmetic option is offered only when adjacency is checked and TSIP
				// mode is selected. When indexed colours is turned off, the else branch always
				// disables it.
				if (checkBoxIndexedAdjacency.Checked && radioButtonTSIPmode.Checked)
					checkBoxIndexedArith.Enabled = true;
			}
			else {
				// Turning indexed colours off disables the arithmetic option without clearing it.
				// If it stays checked, buttonOK_Click still stores indexUseArith as 1.
				checkBoxIndexedArith.Enabled = false;
				// The controls below are re-enabled only in TSIP mode. In other modes they keep
				// the state they had before.
				if (radioButtonTSIPmode.Checked) {
					// Example in TSIP mode with Skip Precoding checked: clearing indexed colours
					// enables interleaving, Skip Precoding, entropy coding and series, but RLC,
					// post-BWT and zero-RLC stay disabled.
					groupBoxInterleavingMode.Enabled = true;
					checkBoxSkipPrecoding.Enabled = true;
					// Re-enable the precoding sub-options only when precoding is not skipped. This
					// mirrors the rules in checkBoxSkipPrecoding_CheckedChanged.
					if (! checkBoxSkipPrecoding.Checked) {
						checkBoxSkipRLC.Enabled = true;
						checkBoxSkipPostBWT.Enabled = true;
						checkBoxUseZeroRLC2.Enabled = true;
						// The post-BWT group is enabled only when both precoding and post-BWT are
						// active. The same condition is applied in the two skip handlers.
						if (! checkBoxSkipPostBWT.Checked)
							groupBoxPostBWT.Enabled = true;
					}
					// The entropy coding and series groups are enabled here whatever the precoding
					// state. This handler never disables them.
					groupBoxEntropyCoding.Enabled = true;
					groupBoxSeries.Enabled = true;
				}
			}

		}
	} // class ConfigForm
} // galrevo
