/*
 * Fills the settings dialog's controls from three unmanaged structures (picture data, image
 * features and automatic configuration) and keeps those pointers in fields. The method walks the
 * configuration top to bottom, and later steps can override choices made earlier: index coding
 * resets the histogram choice, and the interleaving switch re-sets the interleaving buttons after
 * the colour-map branch. It can also write back into the configuration, since too many colours
 * downgrade the histogram type in the caller's structure. A helper at the end releases the
 * designer component container.
 */
using System.Windows.Forms;

namespace galrevo
{
	public unsafe partial class ConfigForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every pointer is dereferenced without a null check, so all must be valid. They are kept
		/// in fields, so the structures must stay alive while the form is in use. numberOfTiles is
		/// used only in the window title.
		/// </summary>
		public void InsertParams(PicData* pd, string filename, ImageFeatures *iF, AutoConfig* aC, uint numberOfTiles)
		{
			this.autoC = aC;
			this.imageF = iF;
			this.curpic = pd;

			this.maxblockWidth = autoC->maxTileWidth;

			// Above 2048 distinct colours, the permutation histogram modes are disabled. A type of
			// 2 or 3 is rewritten to 1 in the caller's own structure. For example, colNoCt 3000
			// with type 3 becomes type 1, and Compaction is checked below.
			if(iF->colNoCt > 2048){
				this.radioButtonHistogramPermutation.Enabled = false;
				this.radioButtonHistogramPermuteTSP.Enabled = false;
				if(autoC->histogramType == 2 || autoC->histogramType == 3){ autoC->histogramType = 1; }
			}
			// A histogram type outside 0..3 checks no histogram button.
			switch(autoC->histogramType)
			{
				case 0 : this.radioButtonHistogramNoneMod.Checked = true; break;
				case 1 : this.radioButtonHistogramCompaction.Checked = true; break;
				case 2 : this.radioButtonHistogramPermutation.Checked = true; break;
				case 3 : this.radioButtonHistogramPermuteTSP.Checked = true; break;
			}

			if(aC->skipRLC == true){ this.checkBoxSkipRLC.Checked = true; }
			else { this.checkBoxSkipRLC.Checked = false; }

			if(aC->skipPostBWT == true){ this.checkBoxSkipPostBWT.Checked = true; }
			else { this.checkBoxSkipPostBWT.Checked = false; }

			if(aC->skipPrecode == true){ this.checkBoxSkipPrecoding.Checked = true; }
			else { this.checkBoxSkipPrecoding.Checked = false; }

			if(aC->useZeroRLC == true){ this.checkBoxUseZeroRLC2.Checked = true; }
			else{ this.checkBoxUseZeroRLC2.Checked = false; }

			if(aC->dirPredActive == true){ this.checkBoxEnablePredA.Checked = true; }
			else{ this.checkBoxEnablePredA.Checked = false; }

			if(aC->dirPredBActive == true){ this.checkBoxEnablePredB.Checked = true; }
			else{ this.checkBoxEnablePredB.Checked = false; }

			if(aC->PredRActive == true){ this.checkBoxEnablePredR.Checked = true; }
			else{ this.checkBoxEnablePredR.Checked = false; }

			if(aC->tmActive == true){ this.checkBoxEnableTM.Checked = true; }
			else{ this.checkBoxEnableTM.Checked = false; }

			if(aC->constLines == true){ this.checkBoxConstLines.Checked = true; }
			else{ this.checkBoxConstLines.Checked = false; }

			// Numeric settings are shown as text with ToString, so their format follows the
			// current culture.
			this.textBoxHXCtolerance.Text= aC->hxcTolerance.ToString();
			this.textBoxToleranceOffset1.Text= aC->toleranceOffset1.ToString();
			this.textBoxToleranceOffset2.Text= aC->toleranceOffset2.ToString();
			this.textBoxIncreaseFac.Text= aC->incFactorPred.ToString();
			// These flags are integers here: zero unchecks the box, and any other value checks it.
			if(aC->HXCtolAuto == 0){ this.checkBoxHXCauto.Checked = false;}
			else{ this.checkBoxHXCauto.Checked = true;}

			if(aC->HXC2auto == 0){ this.checkBoxHXC2auto.Checked = false;}
			else{ this.checkBoxHXC2auto.Checked = true;}
			this.textBoxIncreaseFac2.Text = aC->incFactorPred2.ToString();

			// Six tolerance boxes per channel, for R, G, B and A, mirror the 24 tolerance fields
			// one to one.
			this.textBoxTol0R.Text= aC->tolHXC2Pred0R.ToString();
			this.textBoxTol1R.Text= aC->tolHXC2Pred1R.ToString();
			this.textBoxTol2R.Text= aC->tolHXC2Pred2R.ToString();
			this.textBoxTol3R.Text= aC->tolHXC2Pred3R.ToString();
			this.textBoxTol4R.Text= aC->tolHXC2Pred4R.ToString();
			this.textBoxTol5R.Text= aC->tolHXC2Pred5R.ToString();

			this.textBoxTol0G.Text= aC->tolHXC2Pred0G.ToString();
			this.textBoxTol1G.Text= aC->tolHXC2Pred1G.ToString();
			this.textBoxTol2G.Text= aC->tolHXC2Pred2G.ToString();
			this.textBoxTol3G.Text= aC->tolHXC2Pred3G.ToString();
			this.textBoxTol4G.Text= aC->tolHXC2Pred4G.ToString();
			this.textBoxTol5G.Text= aC->tolHXC2Pred5G.ToString();

			this.textBoxTol0B.Text= aC->tolHXC2Pred0B.ToString();
			this.textBoxTol1B.Text= aC->tolHXC2Pred1B.ToString();
			this.textBoxTol2B.Text= aC->tolHXC2Pred2B.ToString();
			this.textBoxTol3B.Text= aC->tolHXC2Pred3B.ToString();
			this.textBoxTol4B.Text= aC->tolHXC2Pred4B.ToString();
			this.textBoxTol5B.Text= aC->tolHXC2Pred5B.ToString();

			this.textBoxTol0A.Text= aC->tolHXC2Pred0A.ToString();
			this.textBoxTol1A.Text= aC->tolHXC2Pred1A.ToString();
			this.textBoxTol2A.Text= aC->tolHXC2Pred2A.ToString();
			this.textBoxTol3A.Text= aC->tolHXC2Pred3A.ToString();
			this.textBoxTol4A.Text= aC->tolHXC2Pred4A.ToString();
			this.textBoxTol5A.Text= aC->tolHXC2Pred5A.ToString();

			this.textBoxTileWidth.Text = aC->maxTileWidth.ToString();

			this.textBoxIFCresetVal.Text = autoC->iFreset.ToString();
			this.textBoxIFCmaxCount.Text = autoC->iFMaxCount.ToString();
			this.textBoxMTF.Text = autoC->MoveToFront.ToString();

			// Colour-map pictures cannot use a colour transform, interleaving or indexing, so
			// those controls are disabled and separate YUV is preselected. The interleaving switch
			// further down may still move that radio selection.
			if(curpic->cpal == PicData.cpalColorMap)
			{
				this.groupBoxColourSpace.Enabled = false;
				this.groupBoxInterleavingMode.Enabled = false;
				this.radioButtonYUVseparate.Checked = true;
				this.groupBoxIndexing.Enabled = false;
				this.checkBoxIndexedColours.Enabled = false;
				this.checkBoxIndexedAdjacency.Enabled = false;
				this.checkBoxIndexedArith.Enabled = false;
			}
			else
			{
				// The RCT settings are inserted only for non-colour-map pictures.
				InsertRCT(autoC);
				this.groupBoxColourSpace.Enabled = true;
			}

			// Index coding replaces colour-space processing. Palette sorting is enabled, colour
			// space and interleaving are disabled, and the histogram choice made above is reset to
			// none.
			if(aC->indexCoding != 0)
			{
				this.checkBoxIndexedColours.Checked = true;
				if(aC->indexAdjacency != 0){ this.checkBoxIndexedAdjacency.Checked = true; }
				else{ this.checkBoxIndexedAdjacency.Checked = false; }
				if(aC->indexUseArith != 0){ this.checkBoxIndexedArith.Checked = true; }
				else{ this.checkBoxIndexedArith.Checked = false; }
				this.groupBoxPaletteSorting.Enabled = true;
				this.groupBoxColourSpace.Enabled = false;
				this.groupBoxInterleavingMode.Enabled = false;
				this.radioButtonHistogramNoneMod.Checked = true;
				// Only sorting type 1 selects luminance sorting; every other value falls back to
				// GRB sorting.
				if(autoC->paletteSortingType == 1){ this.radioButtonLuminanceSorting.Checked = true; }
				else{ this.radioButtonGRBSorting.Checked = true; }
			}

			// The title shows the analysed image features, such as symbols per pixel, colour
			// deviations, pixel count and colour count.
			this.Text = "Sy:" + imageF->symbPerPix + " colDev0:" + imageF->colDev0
				+ " colDev1:" + imageF->colDev1
				+ " colDev2:" + imageF->colDev2
				+ " Mod:" + imageF->meanMod
				+ " N:" + imageF->nrPixels
				+ " Col:" + imageF->colNoCt;

			// zdimStart 0 means the settings cover the whole image. Any other value is shown as a
			// tile number, for example zdimStart 3 with 8 tiles gives "Settings of tile 3 of 8",
			// and segmentation is locked.
			if(pd->zdimStart == 0){this.Text += "  /   Settings of entire image";}
			else{
				this.Text += "  /   Settings of tile " + pd->zdimStart;
				this.Text += " of " + numberOfTiles;
				this.groupBoxSegmentation.Enabled = false;
			}
			// A prediction mode not listed here leaves the prediction buttons unchanged.
			switch(aC->rct_auto_pred_mode)
			{
			case ContextMixing.LOCO_NO_PRED : this.radioButtonNoPred.Checked = true; break;
			case ContextMixing.LOCO_LEFT_NEIGH : this.radioButtonLeftNeighbour.Checked = true; break;
			case ContextMixing.LOCO_PRED_PAETH : this.radioButtonPaeth.Checked = true; break;
			case ContextMixing.LOCO_MED : this.radioButtonMED.Checked = true; break;
			case ContextMixing.LOCO_MEDPAETH : this.radioButtonMEDPAETH.Checked = true; break;
			case ContextMixing.LOCO_EXTERN : this.radioButtonExtern.Checked = true; break;
			case ContextMixing.LOCO_26x : this.radioButtonH26x.Checked = true; break;
			}
			// Table coder values other than 0..2 fall back to the IFC button.
			switch(autoC->tableCoder)
			{
				case 0 : this.radioButtonMTF.Checked = true; break;
				case 1 : this.radioButtonIFC.Checked = true; break;
				case 2 : this.radioButtonHXC3.Checked = true; break;
				default : this.radioButtonIFC.Checked = true; break;
			}
			// Both YYuuvv variants share one radio button, and an unknown interleaving value falls
			// back to separate YUV.
			switch(autoC->cpalInterleaving)
			{
				case Tile2.cpalYuvYuvJointly: this.radioButtonYuvYuvJointly.Checked = true; break;
				case Tile2.cpalYUVseparate: this.radioButtonYUVseparate.Checked = true; break;
				case Tile2.cpalYYuvuv: this.radioButtonYYuvuv.Checked = true; break;
				case Tile2.cpalYYuuvv: this.radioButtonYYuuvv.Checked = true; break;
				case Tile2.cpalYYuuvv3: this.radioButtonYYuuvv.Checked = true; break;
				default : this.radioButtonYUVseparate.Checked = true; break; 
			}
			if(aC->useT4 == true) { this.checkBoxT4.Checked = true; }
			else { this.checkBoxT4.Checked = false; }

			// Any nonzero value selects separate channel coding; zero selects joint coding.
			if(autoC->useSeparateChannelCoding != 0) this.radioButtonSeparateCoding.Checked = true;
			else this.radioButtonJointlyCoding.Checked = true;

			// A nonzero EOB_CODE selects arithmetic coding; zero selects Huffman coding.
			if(autoC->EOB_CODE != 0) this.radioButtonArithmeticCoding.Checked = true;
			else this.radioButtonHuffmanCoding.Checked = true;


			// Only mode 0 enables the T4 checkbox; the other modes leave its enabled state as it
			// was. Mode 2, and any value outside 0..6, checks no mode button.
			switch(autoC->compressionMode)
			{
			case 0 : {this.radioButtonLOCOmode.Checked = true; this.checkBoxT4.Enabled = true;} break;
			case 1 : this.radioButtonTSIPmode.Checked = true; break;
			case 2 : break;
			case 3 : this.radioButtonHXCmode.Checked = true; break;
			case 4 : this.radioButtonHXC2mode.Checked = true; break;
			case 5 : this.radioButtonBitPlaneMode.Checked = true; break;
			case 6 : this.radioButtonCoBaLP2mode.Checked = true; break;
			}

			if(aC->significanceFlagOn == true){ this.checkBoxSignificance.Checked = true; }
			else { this.checkBoxSignificance.Checked = false; }

			if(aC->colFlagsOn == true){ this.checkBox_useColFlag.Checked = true; }
			else { this.checkBox_useColFlag.Checked = false; }

			if(aC->predFlagsOn == true){ this.checkBox_usePredFlag.Checked = true; }
			else { this.checkBox_usePredFlag.Checked = false; }

			this.textBoxFilename.Text = filename;
			// Selects the filename text up to its full length, so typing can replace it from the
			// selection start.
			this.textBoxFilename.SelectionLength = this.textBoxFilename.Text.Length;
		}

		/// <summary>
		/// Releases the designer component container. The null check covers a form whose components
		/// were never created.
		/// </summary>
		private void DisposeComponents()
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
	}
}
