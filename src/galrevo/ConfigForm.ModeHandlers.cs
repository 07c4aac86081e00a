/*
 * Keeps the configuration form's controls consistent with the chosen compression mode and option
 * checkboxes. Each mode radio button handler writes a mode number into the shared settings block
 * behind the autoC pointer. Where the rct_auto_pred_table field differs from its stored
 * no-prediction or last value, the handler copies that value back and calls InsertRCT. Each
 * handler then enables or disables groups by mode, by the channel count in curpic and by the
 * indexing checkboxes. Because one handler's change to Checked or Enabled can raise another
 * handler here, the final control state depends on the order of these assignments.
 */
#pragma warning disable 1591

namespace galrevo
{
	public partial class ConfigForm : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Raised when the adjacency checkbox toggles. Checking it enables the arithmetic checkbox
		/// only in TSIP mode. Unchecking it always disables that checkbox, and in TSIP mode it
		/// re-enables the precoding chain that the arithmetic option had locked. The skip-precoding
		/// and skip-post-BWT boxes gate how far that chain is restored.
		/// </summary>
		private void checkBoxIndexedAdjacency_CheckedChanged(object sender, global::System.EventArgs e)
		{
			global::System.Windows.Forms.CheckBox checkBox = (global::System.Windows.Forms.CheckBox)sender;
			if (checkBox.Checked)
			{
				if (this.radioButtonTSIPmode.Checked)
				{
					this.checkBoxIndexedArith.Enabled = true;
				}
			}
			else
			{
				// Disabling the arithmetic box first means its EnabledChanged handler cannot lock
				// the groups again; that handler acts only when the box is both enabled and
				// checked.
				this.checkBoxIndexedArith.Enabled = false;
				if (this.radioButtonTSIPmode.Checked)
				{
					this.checkBoxSkipPrecoding.Enabled = true;
					// With precoding skipped, the RLC, zero-RLC2 and post-BWT controls stay
					// disabled. Only the skip-precoding box itself is re-enabled.
					if (!this.checkBoxSkipPrecoding.Checked)
					{
						this.checkBoxSkipRLC.Enabled = true;
						this.checkBoxSkipPostBWT.Enabled = true;
						this.checkBoxUseZeroRLC2.Enabled = true;
						if (!this.checkBoxSkipPostBWT.Checked)
						{
							this.groupBoxPostBWT.Enabled = true;
						}
					}
					this.groupBoxEntropyCoding.Enabled = true;
					this.groupBoxSeries.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Each byte below is 1 when the box is unchecked, so each Enabled assignment equals the
		/// inverse of Checked. For example, checking the box disables entropy coding, series and
		/// skip-precoding, and clears the enabled state of the whole precoding chain.
		/// </summary>
		private void checkBoxIndexedArith_CheckedChanged(object sender, global::System.EventArgs e)
		{
			global::System.Windows.Forms.CheckBox checkBox = (global::System.Windows.Forms.CheckBox)sender;
			byte b2;
			byte b;
			byte b3;
			if (!checkBox.Checked)
			{
				b3 = 1;
			}
			else
			{
				b3 = 0;
			}
			this.groupBoxEntropyCoding.Enabled = b3 != 0;
			if (!checkBox.Checked)
			{
				b = 1;
			}
			else
			{
				b = 0;
			}
			this.groupBoxSeries.Enabled = b != 0;
			if (!checkBox.Checked)
			{
				b2 = 1;
			}
			else
			{
				b2 = 0;
			}
			this.checkBoxSkipPrecoding.Enabled = b2 != 0;
			if (checkBox.Checked)
			{
				this.checkBoxSkipRLC.Enabled = false;
				this.checkBoxUseZeroRLC2.Enabled = false;
				this.checkBoxSkipPostBWT.Enabled = false;
				this.groupBoxPostBWT.Enabled = false;
			}
			else if (!this.checkBoxSkipPrecoding.Checked)
			{
				this.checkBoxSkipPostBWT.Enabled = true;
				this.checkBoxSkipRLC.Enabled = true;
				this.checkBoxUseZeroRLC2.Enabled = true;
				if (!this.checkBoxSkipPostBWT.Checked)
				{
					this.groupBoxPostBWT.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Runs whenever the arithmetic checkbox's Enabled value changes, including when another
		/// handler here enables it. If the box is then active and checked, it applies the same
		/// lockout as checking it: entropy coding, series, post-BWT and all skip/RLC controls are
		/// disabled.
		/// </summary>
		private void checkBoxIndexedArith_EnabledChanged(object sender, global::System.EventArgs e)
		{
			global::System.Windows.Forms.CheckBox checkBox = (global::System.Windows.Forms.CheckBox)sender;
			if (checkBox.Enabled && checkBox.Checked)
			{
				this.groupBoxEntropyCoding.Enabled = false;
				this.groupBoxSeries.Enabled = false;
				this.groupBoxPostBWT.Enabled = false;
				this.checkBoxSkipRLC.Enabled = false;
				this.checkBoxSkipPrecoding.Enabled = false;
				this.checkBoxSkipPostBWT.Enabled = false;
				this.checkBoxUseZeroRLC2.Enabled = false;
			}
		}

		private void checkBoxEnableTM_CheckedChanged(object sender, global::System.EventArgs e)
		{
		}

		private void checkBoxEnablePredA_CheckedChanged(object sender, global::System.EventArgs e)
		{
		}

		private void checkBoxUseZeroRLC2_CheckedChanged(object sender, global::System.EventArgs e)
		{
		}

		private void radioButtonYY_uuvv_CheckedChanged(object sender, global::System.EventArgs e)
		{
		}

		private void labelRCT_UV_Click(object sender, global::System.EventArgs e)
		{
		}

		/// <summary>
		/// Acts only while TSIP mode is selected. Selecting HXC3 disables entropy coding, series
		/// and zero-RLC2, and enables the HXC2 parameter group. Deselecting it reverses all four.
		/// </summary>
		private void radioButtonHXC3_CheckedChanged(object sender, global::System.EventArgs e)
		{
			if (this.radioButtonTSIPmode.Checked)
			{
				byte b;
				byte b2;
				byte b3;
				if (!this.radioButtonHXC3.Checked)
				{
					b3 = 1;
				}
				else
				{
					b3 = 0;
				}
				this.groupBoxEntropyCoding.Enabled = b3 != 0;
				if (!this.radioButtonHXC3.Checked)
				{
					b2 = 1;
				}
				else
				{
					b2 = 0;
				}
				this.groupBoxSeries.Enabled = b2 != 0;
				if (!this.radioButtonHXC3.Checked)
				{
					b = 1;
				}
				else
				{
					b = 0;
				}
				this.checkBoxUseZeroRLC2.Enabled = b != 0;
				this.groupBoxHXC2params.Enabled = this.radioButtonHXC3.Checked;
			}
		}

		/// <summary>
		/// Runs both when TSIP becomes selected and when it is deselected, since a radio button
		/// raises CheckedChanged on both. The opening block sets a baseline from TSIP and HXC3
		/// alone. When TSIP is selected, the later blocks override that baseline with the
		/// precoding, indexing and arithmetic rules, so their order matters.
		/// </summary>
		private unsafe void radioButtonTSIPmode_CheckedChanged(object sender, global::System.EventArgs e)
		{
			this.groupBoxInterleavingMode.Enabled = this.radioButtonTSIPmode.Checked;
			this.groupBoxPaletteSorting.Enabled = this.radioButtonTSIPmode.Checked;
			this.groupBoxPostBWT.Enabled = this.radioButtonTSIPmode.Checked;
			byte b2;
			byte b;
			byte b3;
			byte b4;
			byte b5;
			byte b6;
			// Entropy coding, series and zero-RLC2 need TSIP selected and HXC3 not selected. With
			// HXC3 in use under TSIP, the HXC2 parameter group takes their place.
			if (this.radioButtonTSIPmode.Checked && !this.radioButtonHXC3.Checked)
			{
				b6 = 1;
			}
			else
			{
				b6 = 0;
			}
			this.groupBoxEntropyCoding.Enabled = b6 != 0;
			if (this.radioButtonTSIPmode.Checked && !this.radioButtonHXC3.Checked)
			{
				b5 = 1;
			}
			else
			{
				b5 = 0;
			}
			this.groupBoxSeries.Enabled = b5 != 0;
			this.checkBoxSkipRLC.Enabled = this.radioButtonTSIPmode.Checked;
			this.checkBoxSkipPrecoding.Enabled = this.radioButtonTSIPmode.Checked;
			this.checkBoxSkipPostBWT.Enabled = this.radioButtonTSIPmode.Checked;
			if (this.radioButtonTSIPmode.Checked && !this.radioButtonHXC3.Checked)
			{
				b4 = 1;
			}
			else
			{
				b4 = 0;
			}
			this.checkBoxUseZeroRLC2.Enabled = b4 != 0;
			if (this.radioButtonTSIPmode.Checked)
			{
				this.autoC->compressionMode = 1;
				this.groupBoxPrediction.Enabled = true;
				// With no prediction chosen, the no-prediction table value is restored; otherwise
				// the last table value is. InsertRCT is called only when the value actually
				// changes.
				if (this.radioButtonNoPred.Checked)
				{
					if ((int)(*this.autoC).rct_auto_pred_table != (int)(*this.autoC).nopred_rct_auto_pred_table)
					{
						(*this.autoC).rct_auto_pred_table = (*this.autoC).nopred_rct_auto_pred_table;
						this.InsertRCT(this.autoC);
					}
				}
				else if ((int)(*this.autoC).rct_auto_pred_table != (int)(*this.autoC).last_rct_auto_pred_table)
				{
					(*this.autoC).rct_auto_pred_table = (*this.autoC).last_rct_auto_pred_table;
					this.InsertRCT(this.autoC);
				}
				// Indexing is offered only for images with at least three channels. A one-channel
				// image leaves the indexing group disabled, so the indexed-colour branch below is
				// skipped.
				if ((*this.curpic).numChannels >= 3U)
				{
					this.groupBoxIndexing.Enabled = true;
				}
				else
				{
					this.groupBoxIndexing.Enabled = false;
				}
				// Setting Checked, unlike setting Enabled, raises each auto checkbox's
				// CheckedChanged event when the value changes. Clearing them re-enables their
				// tolerance text boxes through the handlers below.
				this.checkBoxHXCauto.Checked = false;
				this.checkBoxHXC2auto.Checked = false;
				if (this.radioButtonExtern.Checked)
				{
					this.buttonOK.Text = "Next";
				}
				else
				{
					this.buttonOK.Text = "Compress";
				}
				// These checks run after the baseline so that skip-precoding and skip-post-BWT can
				// switch off controls the baseline just enabled. Skipping post-BWT also clears
				// zero-RLC2's Checked value, not only its Enabled value.
				if (this.checkBoxSkipPrecoding.Checked)
				{
					this.checkBoxSkipRLC.Enabled = false;
					this.checkBoxSkipPostBWT.Enabled = false;
					this.groupBoxPostBWT.Enabled = false;
					this.checkBoxUseZeroRLC2.Enabled = false;
				}
				if (this.checkBoxSkipPostBWT.Checked)
				{
					this.groupBoxPostBWT.Enabled = false;
					this.checkBoxUseZeroRLC2.Enabled = false;
					this.checkBoxUseZeroRLC2.Checked = false;
				}
				// Indexed colours need the group and the checkbox enabled and the box checked. In
				// that case colour space and interleaving are turned off, and palette sorting and
				// adjacency are turned on. Arithmetic follows the adjacency checkbox.
				if (this.groupBoxIndexing.Enabled && this.checkBoxIndexedColours.Enabled && this.checkBoxIndexedColours.Checked)
				{
					this.groupBoxColourSpace.Enabled = false;
					this.groupBoxInterleavingMode.Enabled = false;
					this.groupBoxPaletteSorting.Enabled = true;
					this.checkBoxIndexedAdjacency.Enabled = true;
					if (this.checkBoxIndexedAdjacency.Checked)
					{
						// Enabling the arithmetic box here can raise its EnabledChanged handler.
						// If the box is checked, that handler locks the entropy, series and
						// precoding controls.
						this.checkBoxIndexedArith.Enabled = true;
					}
					else
					{
						this.checkBoxIndexedArith.Enabled = false;
					}
				}
				else
				{
					if ((*this.curpic).numChannels >= 3U)
					{
						this.groupBoxColourSpace.Enabled = true;
					}
					this.groupBoxInterleavingMode.Enabled = true;
					this.groupBoxPaletteSorting.Enabled = false;
					this.checkBoxIndexedAdjacency.Enabled = false;
				}
				// When arithmetic coding is not in effect, the precoding chain and entropy/series
				// groups are restored. For example, if skip-precoding is off, skip-post-BWT is off
				// and HXC3 is off, then RLC, post-BWT, zero-RLC2, the post-BWT group, entropy
				// coding and series all end up enabled.
				if (!this.checkBoxIndexedArith.Checked || !this.checkBoxIndexedArith.Enabled)
				{
					this.checkBoxSkipPrecoding.Enabled = true;
					if (!this.checkBoxSkipPrecoding.Checked)
					{
						this.checkBoxSkipRLC.Enabled = true;
						this.checkBoxSkipPostBWT.Enabled = true;
						if (!this.radioButtonHXC3.Checked)
						{
							b3 = 1;
						}
						else
						{
							b3 = 0;
						}
						this.checkBoxUseZeroRLC2.Enabled = b3 != 0;
						if (!this.checkBoxSkipPostBWT.Checked)
						{
							this.groupBoxPostBWT.Enabled = true;
						}
					}
					if (!this.radioButtonHXC3.Checked)
					{
						b2 = 1;
					}
					else
					{
						b2 = 0;
					}
					this.groupBoxEntropyCoding.Enabled = b2 != 0;
					if (!this.radioButtonHXC3.Checked)
					{
						b = 1;
					}
					else
					{
						b = 0;
					}
					this.groupBoxSeries.Enabled = b != 0;
				}
			}
		}

		/// <summary>
		/// The T4 checkbox follows the LOCO button in both directions. The indexing and
		/// colour-space block at the end runs even when LOCO is being deselected.
		/// </summary>
		private unsafe void radioButtonLOCOmode_CheckedChanged(object sender, global::System.EventArgs e)
		{
			this.checkBoxT4.Enabled = this.radioButtonLOCOmode.Checked;
			if (this.radioButtonLOCOmode.Checked)
			{
				this.autoC->compressionMode = 0;
				if ((*this.curpic).numChannels >= 3U)
				{
					this.groupBoxIndexing.Enabled = true;
				}
				this.groupBoxPaletteSorting.Enabled = true;
				this.getSelectedRCT();
				// getSelectedRCT is called first, and then the last table value is restored and
				// inserted only if it differs. Unlike the TSIP and HXC handlers, this path never
				// uses the no-prediction value.
				if ((int)(*this.autoC).rct_auto_pred_table != (int)(*this.autoC).last_rct_auto_pred_table)
				{
					(*this.autoC).rct_auto_pred_table = (*this.autoC).last_rct_auto_pred_table;
					this.InsertRCT(this.autoC);
				}
				this.checkBoxHXCauto.Checked = false;
				this.checkBoxHXC2auto.Checked = false;
				this.groupBoxPrediction.Enabled = false;
				this.buttonOK.Text = "Compress";
			}
			// Unlike the TSIP handler, this test does not require the indexed-colours checkbox to
			// be enabled. Colour space is re-enabled only for three or more channels; otherwise it
			// keeps its previous state.
			if (this.groupBoxIndexing.Enabled && this.checkBoxIndexedColours.Checked)
			{
				this.groupBoxColourSpace.Enabled = false;
				this.groupBoxPaletteSorting.Enabled = true;
			}
			else
			{
				if ((*this.curpic).numChannels >= 3U)
				{
					this.groupBoxColourSpace.Enabled = true;
				}
				this.groupBoxPaletteSorting.Enabled = false;
			}
		}

		/// <summary>
		/// Shows the HXC parameter group only while this mode is selected. When selected, it sets
		/// mode 3, restores the prediction table to match the no-prediction choice, and updates
		/// indexing, colour space and palette sorting.
		/// </summary>
		private unsafe void radioButtonHXCmode_CheckedChanged(object sender, global::System.EventArgs e)
		{
			this.groupBoxHXCparams.Enabled = this.radioButtonHXCmode.Checked;
			if (this.radioButtonHXCmode.Checked)
			{
				this.autoC->compressionMode = 3;
				this.groupBoxPrediction.Enabled = true;
				this.checkBoxHXC2auto.Checked = false;
				this.getSelectedRCT();
				if (this.radioButtonNoPred.Checked)
				{
					if ((int)(*this.autoC).rct_auto_pred_table != (int)(*this.autoC).nopred_rct_auto_pred_table)
					{
						(*this.autoC).rct_auto_pred_table = (*this.autoC).nopred_rct_auto_pred_table;
						this.InsertRCT(this.autoC);
					}
				}
				else if ((int)(*this.autoC).rct_auto_pred_table != (int)(*this.autoC).last_rct_auto_pred_table)
				{
					(*this.autoC).rct_auto_pred_table = (*this.autoC).last_rct_auto_pred_table;
					this.InsertRCT(this.autoC);
				}
				// Only ever enables indexing. For images with fewer than three channels the group
				// keeps whatever state an earlier handler left.
				if ((*this.curpic).numChannels >= 3U)
				{
					this.groupBoxIndexing.Enabled = true;
				}
				if (this.groupBoxIndexing.Enabled && this.checkBoxIndexedColours.Checked)
				{
					this.groupBoxColourSpace.Enabled = false;
					this.groupBoxPaletteSorting.Enabled = true;
				}
				else
				{
					if ((*this.curpic).numChannels >= 3U)
					{
						this.groupBoxColourSpace.Enabled = true;
					}
					this.groupBoxPaletteSorting.Enabled = false;
				}
				this.buttonOK.Text = "Compress";
			}
		}

		/// <summary>
		/// The HXC2 parameter group is enabled in this mode and also under TSIP with HXC3, matching
		/// the assignment in the HXC3 handler. Deselecting HXC2 therefore leaves the group on if
		/// TSIP with HXC3 is active.
		/// </summary>
		private unsafe void radioButtonHXC2mode_CheckedChanged(object sender, global::System.EventArgs e)
		{
			byte b;
			if (this.radioButtonHXC2mode.Checked || (this.radioButtonTSIPmode.Checked && this.radioButtonHXC3.Checked))
			{
				b = 1;
			}
			else
			{
				b = 0;
			}
			this.groupBoxHXC2params.Enabled = b != 0;
			if (this.radioButtonHXC2mode.Checked)
			{
				this.autoC->compressionMode = 4;
				this.groupBoxPrediction.Enabled = true;
				// This mode turns indexing and palette sorting off. It also clears the
				// indexed-colours box so that other handlers testing its Checked value see it as
				// off.
				this.groupBoxIndexing.Enabled = false;
				this.groupBoxPaletteSorting.Enabled = false;
				this.getSelectedRCT();
				if (this.radioButtonNoPred.Checked)
				{
					if ((int)(*this.autoC).rct_auto_pred_table != (int)(*this.autoC).nopred_rct_auto_pred_table)
					{
						(*this.autoC).rct_auto_pred_table = (*this.autoC).nopred_rct_auto_pred_table;
						this.InsertRCT(this.autoC);
					}
				}
				else if ((int)(*this.autoC).rct_auto_pred_table != (int)(*this.autoC).last_rct_auto_pred_table)
				{
					(*this.autoC).rct_auto_pred_table = (*this.autoC).last_rct_auto_pred_table;
					this.InsertRCT(this.autoC);
				}
				this.checkBoxIndexedColours.Checked = false;
				this.buttonOK.Text = "Compress";
			}
		}

		private unsafe void radioButtonCoBaLP2mode_CheckedChanged(object sender, global::System.EventArgs e)
		{
			this.groupBoxCoBaLP2.Enabled = this.radioButtonCoBaLP2mode.Checked;
			if (this.radioButtonCoBaLP2mode.Checked)
			{
				this.autoC->compressionMode = 6;
				// Indexing needs at least three channels and a maxchannelvals value of at most
				// 1024. For example, a value of 4095 disables the group and clears indexed
				// colours, so the else branch below is taken.
				if ((*this.curpic).numChannels >= 3U && (*this.imageF).maxchannelvals <= 1024U)
				{
					this.groupBoxIndexing.Enabled = true;
				}
				else
				{
					this.groupBoxIndexing.Enabled = false;
					this.checkBoxIndexedColours.Checked = false;
				}
				// Palette sorting is enabled here and then disabled again below when indexed
				// colours are off. Adjacency is disabled in both branches.
				this.groupBoxPaletteSorting.Enabled = true;
				this.getSelectedRCT();
				if ((int)(*this.autoC).rct_auto_pred_table != (int)(*this.autoC).last_rct_auto_pred_table)
				{
					(*this.autoC).rct_auto_pred_table = (*this.autoC).last_rct_auto_pred_table;
					this.InsertRCT(this.autoC);
				}
				this.checkBoxHXCauto.Checked = false;
				this.checkBoxHXC2auto.Checked = false;
				this.groupBoxPrediction.Enabled = false;
				if (this.checkBoxIndexedColours.Checked)
				{
					this.groupBoxColourSpace.Enabled = false;
					this.checkBoxIndexedAdjacency.Enabled = false;
					this.checkBoxIndexedArith.Enabled = false;
				}
				else
				{
					if ((*this.curpic).numChannels >= 3U)
					{
						this.groupBoxColourSpace.Enabled = true;
					}
					this.groupBoxPaletteSorting.Enabled = false;
					this.checkBoxIndexedAdjacency.Enabled = false;
				}
				this.buttonOK.Text = "Compress";
			}
		}

		private unsafe void radioButtonBitPlaneMode_CheckedChanged(object sender, global::System.EventArgs e)
		{
			if (this.radioButtonBitPlaneMode.Checked)
			{
				this.autoC->compressionMode = 5;
				this.groupBoxBPC.Enabled = true;
				// Applies the same prediction-table rule as the TSIP and HXC modes, then enables
				// prediction. Palette sorting is enabled only with three or more channels and
				// indexed colours checked.
				if (this.radioButtonNoPred.Checked)
				{
					if ((int)(*this.autoC).rct_auto_pred_table != (int)(*this.autoC).nopred_rct_auto_pred_table)
					{
						(*this.autoC).rct_auto_pred_table = (*this.autoC).nopred_rct_auto_pred_table;
						this.InsertRCT(this.autoC);
					}
				}
				else if ((int)(*this.autoC).rct_auto_pred_table != (int)(*this.autoC).last_rct_auto_pred_table)
				{
					(*this.autoC).rct_auto_pred_table = (*this.autoC).last_rct_auto_pred_table;
					this.InsertRCT(this.autoC);
				}
				if ((*this.curpic).numChannels >= 3U)
				{
					this.groupBoxIndexing.Enabled = true;
					if (this.checkBoxIndexedColours.Checked)
					{
						this.groupBoxPaletteSorting.Enabled = true;
					}
				}
				this.groupBoxPrediction.Enabled = true;
				this.checkBoxHXCauto.Checked = false;
				this.checkBoxHXC2auto.Checked = false;
				if (this.checkBoxIndexedColours.Checked)
				{
					this.groupBoxColourSpace.Enabled = false;
					this.checkBoxIndexedAdjacency.Enabled = false;
					this.checkBoxIndexedArith.Enabled = false;
				}
				else
				{
					if ((*this.curpic).numChannels >= 3U)
					{
						this.groupBoxColourSpace.Enabled = true;
					}
					this.groupBoxPaletteSorting.Enabled = false;
					this.checkBoxIndexedAdjacency.Enabled = false;
				}
			}
			else
			{
				this.groupBoxBPC.Enabled = false;
			}
			// Runs whether or not bit-plane mode is selected. The button reads "Next" while the
			// extern option is checked and "Compress" otherwise.
			if (this.radioButtonExtern.Checked)
			{
				this.buttonOK.Text = "Next";
			}
			else
			{
				this.buttonOK.Text = "Compress";
			}
		}

		/// <summary>
		/// The four tolerance text boxes are editable only while automatic selection is off. Each
		/// byte is 1 exactly when the box is unchecked.
		/// </summary>
		private void checkBoxHXCauto_CheckedChanged(object sender, global::System.EventArgs e)
		{
			byte b;
			byte b2;
			byte b3;
			byte b4;
			if (!this.checkBoxHXCauto.Checked)
			{
				b4 = 1;
			}
			else
			{
				b4 = 0;
			}
			this.textBoxHXCtolerance.Enabled = b4 != 0;
			if (!this.checkBoxHXCauto.Checked)
			{
				b3 = 1;
			}
			else
			{
				b3 = 0;
			}
			this.textBoxToleranceOffset1.Enabled = b3 != 0;
			if (!this.checkBoxHXCauto.Checked)
			{
				b2 = 1;
			}
			else
			{
				b2 = 0;
			}
			this.textBoxToleranceOffset2.Enabled = b2 != 0;
			if (!this.checkBoxHXCauto.Checked)
			{
				b = 1;
			}
			else
			{
				b = 0;
			}
			this.textBoxIncreaseFac.Enabled = b != 0;
		}

		/// <summary>
		/// Applies the same inverse rule to the HXC2 fields: six tolerance boxes for each of the R,
		/// G, B and A channels, plus the increase-factor box, making 25 controls. All of them are
		/// disabled while automatic selection is checked.
		/// </summary>
		private void checkBoxHXC2auto_CheckedChanged(object sender, global::System.EventArgs e)
		{
			byte b15;
			byte b16;
			byte b17;
			byte b18;
			byte b19;
			byte b20;
			byte b21;
			byte b22;
			byte b23;
			byte b24;
			byte b25;
			byte b26;
			byte b27;
			byte b28;
			byte b29;
			byte b30;
			byte b31;
			byte b32;
			byte b33;
			byte b34;
			byte b35;
			byte b36;
			byte b37;
			byte b38;
			byte b39;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b39 = 1;
			}
			else
			{
				b39 = 0;
			}
			this.textBoxTol0R.Enabled = b39 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b38 = 1;
			}
			else
			{
				b38 = 0;
			}
			this.textBoxTol1R.Enabled = b38 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b37 = 1;
			}
			else
			{
				b37 = 0;
			}
			this.textBoxTol2R.Enabled = b37 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b36 = 1;
			}
			else
			{
				b36 = 0;
			}
			this.textBoxTol3R.Enabled = b36 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b35 = 1;
			}
			else
			{
				b35 = 0;
			}
			this.textBoxTol4R.Enabled = b35 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b34 = 1;
			}
			else
			{
				b34 = 0;
			}
			this.textBoxTol5R.Enabled = b34 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b33 = 1;
			}
			else
			{
				b33 = 0;
			}
			this.textBoxTol0G.Enabled = b33 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b32 = 1;
			}
			else
			{
				b32 = 0;
			}
			this.textBoxTol1G.Enabled = b32 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b31 = 1;
			}
			else
			{
				b31 = 0;
			}
			this.textBoxTol2G.Enabled = b31 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b30 = 1;
			}
			else
			{
				b30 = 0;
			}
			this.textBoxTol3G.Enabled = b30 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b29 = 1;
			}
			else
			{
				b29 = 0;
			}
			this.textBoxTol4G.Enabled = b29 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b28 = 1;
			}
			else
			{
				b28 = 0;
			}
			this.textBoxTol5G.Enabled = b28 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b27 = 1;
			}
			else
			{
				b27 = 0;
			}
			this.textBoxTol0B.Enabled = b27 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b26 = 1;
			}
			else
			{
				b26 = 0;
			}
			this.textBoxTol1B.Enabled = b26 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b25 = 1;
			}
			else
			{
				b25 = 0;
			}
			this.textBoxTol2B.Enabled = b25 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b24 = 1;
			}
			else
			{
				b24 = 0;
			}
			this.textBoxTol3B.Enabled = b24 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b23 = 1;
			}
			else
			{
				b23 = 0;
			}
			this.textBoxTol4B.Enabled = b23 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b22 = 1;
			}
			else
			{
				b22 = 0;
			}
			this.textBoxTol5B.Enabled = b22 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b21 = 1;
			}
			else
			{
				b21 = 0;
			}
			this.textBoxTol0A.Enabled = b21 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b20 = 1;
			}
			else
			{
				b20 = 0;
			}
			this.textBoxTol1A.Enabled = b20 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b19 = 1;
			}
			else
			{
				b19 = 0;
			}
			this.textBoxTol2A.Enabled = b19 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b18 = 1;
			}
			else
			{
				b18 = 0;
			}
			this.textBoxTol3A.Enabled = b18 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b17 = 1;
			}
			else
			{
				b17 = 0;
			}
			this.textBoxTol4A.Enabled = b17 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b16 = 1;
			}
			else
			{
				b16 = 0;
			}
			this.textBoxTol5A.Enabled = b16 != 0;
			if (!this.checkBoxHXC2auto.Checked)
			{
				b15 = 1;
			}
			else
			{
				b15 = 0;
			}
			this.textBoxIncreaseFac2.Enabled = b15 != 0;
		}

		private void textBoxTileWidth_TextChanged(object sender, global::System.EventArgs e)
		{
		}

		/// <summary>
		/// DisposeComponents runs before the base class disposes. The finally block ensures base.Dispose still
		/// runs if DisposeComponents throws.
		/// </summary>
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Only the disposing path releases components. The finalizer path passes false
			// straight to the base class.
			if (disposing)
			{
				try
				{
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
				// Returning here keeps base.Dispose from running a second time with false.
				return;
			}
			base.Dispose(false);
		}
	}
}
