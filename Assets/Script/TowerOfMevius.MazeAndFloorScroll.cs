/*
 * Builds a random 6×6 grid of block codes in MazeBlockData, and moves an eight-node recycling
 * floor list, its side parts and the tower backdrop for floor selection. FC_MazeCreate places
 * cells in a fixed order given by a pattern for the chosen size, narrowing fifteen candidate codes
 * by neighbour and pattern rules. It then writes 99 over the unused rows and columns and rewrites
 * every cell from its four neighbours. The floor methods share FloorScr, FloorNode, FloorNodeNo,
 * FloorNodePosY, ScrSelectFloorNo and MaxFloor: scrolling moves FloorScr, FC_FloorNodeMoveY wraps
 * nodes and renumbers them, and the layout, colour and parts methods read that numbering.
 * FC_TowerBackScreenMove places the backdrop from the selected floor alone.
 */
using System;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public partial class TowerOfMevius : MonoBehaviour {
	
	/// <summary>
	/// Requires fnMazeSize to be one of the eight size strings tested below and fnSelectRootMap to
	/// be 0–9; any other size leaves MapPtn[fnSelectRootMap] null and the first Substring throws.
	/// Cells are MazeBlockData[i, ii] with digits 1–6, and each cell reads neighbours at i±1 and
	/// ii±1, so the array must also cover indexes 0 and 7 around the grid.
	/// </summary>
	public virtual void FC_MazeCreate ()
	{
		Int32 i = default(Int32);
		Int32 ii = default(Int32);
		Int32 p = default(Int32);
		Int32 pp = default(Int32);
		Int32 Fr = default(Int32);
		Int32 nbr = default(Int32);
		string nn;
		string nnn;
		Int32 Na;
		string nnnn;
		Int32 Out;
		Int32 iii;
		Int32 Mr;
		Int32 Rus;
		Int32 Lus;
		Int32 ccc;
		Int32 ncc;
		Int32 Pt;
		Int32 PtR;
		Int32 PtL;
		Int32 PtD;
		Int32 nmx;
		string nnnnn;
		string movenn;
		string PtM;
		Int32 Ps = default(Int32);
		Int32 MyMax = 0;
		string MyStr = null;
		string[] MySr;
		Int32[] MyNbr;
		// MyStr is the starting candidate list, fifteen two-digit codes 01–15, and MyMax is its
		// entry count; each cell starts from a fresh copy of both.
		MyMax = 15;
		MyStr = "010203040506070809101112131415";
		// MySr[k] lists MyNbr[k] two-digit codes to strike from the candidates, so MyNbr[k] must
		// be half the string length (MySr[4] has 14 characters, MyNbr[4] is 7). Entries 0–3 serve
		// the four neighbour sides, and any entry 0–18 can be picked by a MapPtnBlock code; entry
		// 18 equals MyStr, so picking it empties the list and the cell becomes 99.
		MySr = new string[19];
		MyNbr = new Int32[19];
		MyNbr [0] = 8;
		MySr [0] = "0105071011131415";
		MyNbr [1] = 8;
		MySr [1] = "0206070811121415";
		MyNbr [2] = 8;
		MySr [2] = "0305080911121315";
		MyNbr [3] = 8;
		MySr [3] = "0406091012131415";
		MyNbr [4] = 7;
		MySr [4] = "02030406080912";
		MyNbr [5] = 7;
		MySr [5] = "01030405091013";
		MyNbr [6] = 7;
		MySr [6] = "01020406071014";
		MyNbr [7] = 7;
		MySr [7] = "01020305070811";
		MyNbr [8] = 11;
		MySr [8] = "0102030405060809101213";
		MyNbr [9] = 11;
		MySr [9] = "0102030405060709101314";
		MyNbr [10] = 11;
		MySr [10] = "0102030405060708101114";
		MyNbr [11] = 11;
		MySr [11] = "0102030405060708091112";
		MyNbr [12] = 11;
		MySr [12] = "0102030406070809101214";
		MyNbr [13] = 11;
		MySr [13] = "0102030405070809101113";
		MyNbr [14] = 13;
		MySr [14] = "01020304050607080910121314";
		MyNbr [15] = 13;
		MySr [15] = "01020304050607080910111314";
		MyNbr [16] = 13;
		MySr [16] = "01020304050607080910111214";
		MyNbr [17] = 13;
		MySr [17] = "01020304050607080910111213";
		MyNbr [18] = 15;
		MySr [18] = "010203040506070809101112131415";
		// MapPtn holds 36 digit pairs, each the i and ii of one cell, giving the fill order.
		// MapPtnBlock[map, ii] holds six two-digit MySr indexes, one per i. Only the
		// fnSelectRootMap slot is filled, and column 0 is never read.
		string[] MapPtn;
		MapPtn = new String[10];
		string[,] MapPtnBlock;
		MapPtnBlock = new String[10, 7];
		if (fnMazeSize == "2x2") {
			MapPtn[fnSelectRootMap] = "111213141516212223242526313233343536414243444546535455566364656661516252";
			MapPtnBlock[fnSelectRootMap, 1] = "181818180910";
			MapPtnBlock[fnSelectRootMap, 2] = "181818180404";
			MapPtnBlock[fnSelectRootMap, 3] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 4] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 5] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 6] = "181818181818";
		}
		if (fnMazeSize == "3x2") {
			MapPtn[fnSelectRootMap] = "111213141516212223242526313233343536434445465354555663646566626152514142";
			MapPtnBlock[fnSelectRootMap, 1] = "181818091006";
			MapPtnBlock[fnSelectRootMap, 2] = "181818040811";
			MapPtnBlock[fnSelectRootMap, 3] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 4] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 5] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 6] = "181818181818";
		}
		if (fnMazeSize == "2x3") {
			MapPtn[fnSelectRootMap] = "111213141516212223242526313233343536414243444546545556646566616263515253";
			MapPtnBlock[fnSelectRootMap, 1] = "181818180910";
			MapPtnBlock[fnSelectRootMap, 2] = "181818181212";
			MapPtnBlock[fnSelectRootMap, 3] = "181818180404";
			MapPtnBlock[fnSelectRootMap, 4] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 5] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 6] = "181818181818";
		}
		if (fnMazeSize == "3x3") {
			MapPtn[fnSelectRootMap] = "111213141516212223242526313233343536444546545556646566615152424153436362";
			MapPtnBlock[fnSelectRootMap, 1] = "181818060910";
			MapPtnBlock[fnSelectRootMap, 2] = "181818081112";
			MapPtnBlock[fnSelectRootMap, 3] = "181818051311";
			MapPtnBlock[fnSelectRootMap, 4] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 5] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 6] = "181818181818";
		}
		if (fnMazeSize == "4x3") {
			MapPtn[fnSelectRootMap] = "111213141516212223242526344454643545556536465666616263535251424332333141";
			MapPtnBlock[fnSelectRootMap, 1] = "181809070606";
			MapPtnBlock[fnSelectRootMap, 2] = "181814151716";
			MapPtnBlock[fnSelectRootMap, 3] = "181804040711";
			MapPtnBlock[fnSelectRootMap, 4] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 5] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 6] = "181818181818";
		}
		if (fnMazeSize == "3x4") {
			MapPtn[fnSelectRootMap] = "111213141516212223242526313233343536455565465666614144646263424351525453";
			MapPtnBlock[fnSelectRootMap, 1] = "181818051507";
			MapPtnBlock[fnSelectRootMap, 2] = "181818091710";
			MapPtnBlock[fnSelectRootMap, 3] = "181818081511";
			MapPtnBlock[fnSelectRootMap, 4] = "181818051707";
			MapPtnBlock[fnSelectRootMap, 5] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 6] = "181818181818";
		}
		if (fnMazeSize == "4x4") {
			MapPtn[fnSelectRootMap] = "111213141516212223242526354555653646566661514131625242323334445464635343";
			MapPtnBlock[fnSelectRootMap, 1] = "181805151310";
			MapPtnBlock[fnSelectRootMap, 2] = "181809110511";
			MapPtnBlock[fnSelectRootMap, 3] = "181812131310";
			MapPtnBlock[fnSelectRootMap, 4] = "181808131311";
			MapPtnBlock[fnSelectRootMap, 5] = "181818181818";
			MapPtnBlock[fnSelectRootMap, 6] = "181818181818";
		}
		if (fnMazeSize == "5x5") {
			MapPtn[fnSelectRootMap] = "111213141516263646566662636465615152213141423222333435252423535455454443";
			MapPtnBlock[fnSelectRootMap, 1] = "180513100907";
			MapPtnBlock[fnSelectRootMap, 2] = "180515171606";
			MapPtnBlock[fnSelectRootMap, 3] = "180612061212";
			MapPtnBlock[fnSelectRootMap, 4] = "180816121416";
			MapPtnBlock[fnSelectRootMap, 5] = "180511081104";
			MapPtnBlock[fnSelectRootMap, 6] = "181818181818";
		}
		if (fnMazeSize == "6x6") {
			MapPtn[fnSelectRootMap] = "112131324252626151416353433323221213241415162625354546365666556554644434";
			MapPtnBlock[fnSelectRootMap, 1] = "051310051310";
			MapPtnBlock[fnSelectRootMap, 2] = "091008131316";
			MapPtnBlock[fnSelectRootMap, 3] = "041413131511";
			MapPtnBlock[fnSelectRootMap, 4] = "091105131106";
			MapPtnBlock[fnSelectRootMap, 5] = "120915151311";
			MapPtnBlock[fnSelectRootMap, 6] = "081104081307";
		}
		// First pass: each cell gets a random code allowed by its neighbours and its pattern
		// entry. Fr = 3 reads characters 4 and 5, so a pair "24" gives i = 2, ii = 4.
		Fr = 1;
		while (Fr <= 36) {
			nn = MapPtn[fnSelectRootMap].Substring((Fr - 1) * 2, 1);
			i = (Int32)(System.Convert.ChangeType(nn, typeof(Int32)));
			nn = MapPtn[fnSelectRootMap].Substring((Fr - 1) * 2 + 1, 1);
			ii = (Int32)(System.Convert.ChangeType(nn, typeof(Int32)));
			nmx = MyMax;
			nnnn = MyStr;
			// Cells not yet visited in this pass still hold whatever the array held before this
			// call.
			p = MazeBlockData[i, ii - 1];
			pp = MazeBlockData[i, ii + 1];
			Mr = MazeBlockData[i + 1, ii];
			Lus = MazeBlockData[i - 1, ii];
			iii = 0;
			// Sides iii 0–3 pair p, Mr, pp and Lus with MySr[0]–MySr[3]. The codes that set Out
			// are exactly the 1–15 codes the second pass turns into a flag of 1 for the same side,
			// plus 99, so both passes agree; a neighbour holding 0 strikes nothing.
			while (iii <= 3) {
				Out = 0;
				if (iii == 0) {
					switch (p) {
					case 1:
						Out = 1;
						break;

					case 2:
						Out = 1;
						break;

					case 4:
						Out = 1;
						break;

					case 6:
						Out = 1;
						break;

					case 7:
						Out = 1;
						break;

					case 10:
						Out = 1;
						break;

					case 14:
						Out = 1;
						break;

					default:
						if (p == 99) {
							Out = 1;
						}
						break;

					}
				}
				else {
					if (iii == 1) {
						switch (Mr) {
						case 1:
							Out = 1;
							break;

						case 2:
							Out = 1;
							break;

						case 3:
							Out = 1;
							break;

						case 5:
							Out = 1;
							break;

						case 7:
							Out = 1;
							break;

						case 8:
							Out = 1;
							break;

						case 11:
							Out = 1;
							break;

						default:
							if (Mr == 99) {
								Out = 1;
							}
							break;

						}
					}
					else {
						if (iii == 2) {
							switch (pp) {
							case 2:
								Out = 1;
								break;

							case 3:
								Out = 1;
								break;

							case 4:
								Out = 1;
								break;

							case 6:
								Out = 1;
								break;

							case 8:
								Out = 1;
								break;

							case 9:
								Out = 1;
								break;

							case 12:
								Out = 1;
								break;

							default:
								if (pp == 99) {
									Out = 1;
								}
								break;

							}
						}
						else {
							if (iii == 3) {
								switch (Lus) {
								case 1:
									Out = 1;
									break;

								case 3:
									Out = 1;
									break;

								case 4:
									Out = 1;
									break;

								case 5:
									Out = 1;
									break;

								case 9:
									Out = 1;
									break;

								case 10:
									Out = 1;
									break;

								case 13:
									Out = 1;
									break;

								default:
									if (Lus == 99) {
										Out = 1;
									}
									break;

								}
							}
						}
					}
				}
				if (Out == 1) {
					ccc = 0;
					// Strikes each listed code from nnnn. Codes in nnnn are unique, so after a
					// match the loop can move on without checking the entry that slid into
					// position Rus.
					while (ccc < MyNbr[iii]) {
						nn = MySr[iii].Substring(ccc * 2, 2);
						nbr = (Int32)(System.Convert.ChangeType(nn, typeof(Int32)));
						Rus = 0;
						while (Rus < nmx) {
							nnn = nnnn.Substring(Rus * 2, 2);
							Na = (Int32)(System.Convert.ChangeType(nnn, typeof(Int32)));
							if (nbr == Na) {
								// Splices out the two characters at Rus and shrinks nmx. With nnnn
								// "01020304" and nmx 4: Rus 0 keeps "020304", Rus 3 keeps
								// "010203", and Rus 1 joins "01" and "0304".
								if (Rus == 0) {
									nnnnn = nnnn.Substring((Rus + 1) * 2, (nmx - 1) * 2);
									movenn = string.Empty;
									nnnn = nnnnn + movenn;
									nmx -= 1;
								}
								else {
									if (Rus == nmx - 1) {
										nnnnn = string.Empty;
										movenn = nnnn.Substring(0, (nmx - 1) * 2);
										nnnn = nnnnn + movenn;
										nmx -= 1;
									}
									else {
										nnnnn = nnnn.Substring(0, Rus * 2);
										movenn = nnnn.Substring((Rus + 1) * 2, (nmx - Rus - 1) * 2);
										nnnn = nnnnn + movenn;
										nmx -= 1;
									}
								}
							}
							Rus++;
						}
						ccc++;
					}
				}
				iii++;
			}
			// The pattern code for this cell selects a MySr row to strike. At i = 3 it reads
			// characters 4–5 of the row for column ii, and the same splice as above removes every
			// code in MySr[ncc].
			nn = MapPtnBlock[fnSelectRootMap, ii].Substring((i - 1) * 2, 2);
			ncc = (Int32)(System.Convert.ChangeType(nn, typeof(Int32)));
			ccc = 0;
			while (ccc < MyNbr[ncc]) {
				nn = MySr[ncc].Substring(ccc * 2, 2);
				nbr = (Int32)(System.Convert.ChangeType(nn, typeof(Int32)));
				Rus = 0;
				while (Rus < nmx) {
					nnn = nnnn.Substring(Rus * 2, 2);
					Na = (Int32)(System.Convert.ChangeType(nnn, typeof(Int32)));
					if (nbr == Na) {
						if (Rus == 0) {
							nnnnn = nnnn.Substring((Rus + 1) * 2, (nmx - 1) * 2);
							movenn = string.Empty;
							nnnn = nnnnn + movenn;
							nmx -= 1;
						}
						else {
							if (Rus == nmx - 1) {
								nnnnn = string.Empty;
								movenn = nnnn.Substring(0, (nmx - 1) * 2);
								nnnn = nnnnn + movenn;
								nmx -= 1;
							}
							else {
								nnnnn = nnnn.Substring(0, Rus * 2);
								movenn = nnnn.Substring((Rus + 1) * 2, (nmx - Rus - 1) * 2);
								nnnn = nnnnn + movenn;
								nmx -= 1;
							}
						}
					}
					Rus++;
				}
				ccc++;
			}
			// Random.Range on ints excludes its maximum, so the index is 0 to nmx−1. An empty list
			// ignores it and stores 99.
			nbr = UnityEngine.Random.Range(0, nmx);
			if (nnnn != string.Empty) {
				nn = nnnn.Substring(nbr * 2, 2);
				nbr = (Int32)(System.Convert.ChangeType(nn, typeof(Int32)));
			}
			else {
				nn = "99";
				nbr = 99;
			}
			MazeBlockData[i, ii] = nbr;
			Fr++;
		}
		// Writes 99 over whole rows and columns to leave a block of the named size. "3x4" covers
		// ii 5–6 and i 1–3, leaving i 4–6 by ii 1–4; "6x6" covers nothing. This overwrites codes
		// the first pass chose for those cells.
		if (fnMazeSize == "5x5") {
			i = 1;
			while (i <= 6) {
				MazeBlockData[i, 6] = 99;
				MazeBlockData[1, i] = 99;
				i++;
			}
		}
		else {
			if (fnMazeSize == "4x4") {
				i = 1;
				while (i <= 6) {
					MazeBlockData[i, 6] = 99;
					MazeBlockData[1, i] = 99;
					MazeBlockData[i, 5] = 99;
					MazeBlockData[2, i] = 99;
					i++;
				}
			}
			else {
				if (fnMazeSize == "3x4") {
					i = 1;
					while (i <= 6) {
						MazeBlockData[i, 6] = 99;
						MazeBlockData[1, i] = 99;
						MazeBlockData[i, 5] = 99;
						MazeBlockData[2, i] = 99;
						MazeBlockData[3, i] = 99;
						i++;
					}
				}
				else {
					if (fnMazeSize == "4x3") {
						i = 1;
						while (i <= 6) {
							MazeBlockData[i, 6] = 99;
							MazeBlockData[1, i] = 99;
							MazeBlockData[i, 5] = 99;
							MazeBlockData[2, i] = 99;
							MazeBlockData[i, 4] = 99;
							i++;
						}
					}
					else {
						if (fnMazeSize == "3x3") {
							i = 1;
							while (i <= 6) {
								MazeBlockData[i, 6] = 99;
								MazeBlockData[1, i] = 99;
								MazeBlockData[i, 5] = 99;
								MazeBlockData[2, i] = 99;
								MazeBlockData[i, 4] = 99;
								MazeBlockData[3, i] = 99;
								i++;
							}
						}
						else {
							if (fnMazeSize == "2x3") {
								i = 1;
								while (i <= 6) {
									MazeBlockData[i, 6] = 99;
									MazeBlockData[1, i] = 99;
									MazeBlockData[i, 5] = 99;
									MazeBlockData[2, i] = 99;
									MazeBlockData[i, 4] = 99;
									MazeBlockData[3, i] = 99;
									MazeBlockData[4, i] = 99;
									i++;
								}
							}
							else {
								if (fnMazeSize == "3x2") {
									i = 1;
									while (i <= 6) {
										MazeBlockData[i, 6] = 99;
										MazeBlockData[1, i] = 99;
										MazeBlockData[i, 5] = 99;
										MazeBlockData[2, i] = 99;
										MazeBlockData[i, 4] = 99;
										MazeBlockData[3, i] = 99;
										MazeBlockData[i, 3] = 99;
										i++;
									}
								}
								else {
									if (fnMazeSize == "2x2") {
										i = 1;
										while (i <= 6) {
											MazeBlockData[i, 6] = 99;
											MazeBlockData[1, i] = 99;
											MazeBlockData[i, 5] = 99;
											MazeBlockData[2, i] = 99;
											MazeBlockData[i, 4] = 99;
											MazeBlockData[3, i] = 99;
											MazeBlockData[i, 3] = 99;
											MazeBlockData[4, i] = 99;
											i++;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Second pass: visits the cells in reverse order and rebuilds each code from four flags.
		// It writes in place, so cells visited later read neighbours already rewritten in this
		// pass.
		Fr = 36;
		while (Fr >= 1) {
			nn = MapPtn[fnSelectRootMap].Substring((Fr - 1) * 2, 1);
			i = (Int32)(System.Convert.ChangeType(nn, typeof(Int32)));
			nn = MapPtn[fnSelectRootMap].Substring((Fr - 1) * 2 + 1, 1);
			ii = (Int32)(System.Convert.ChangeType(nn, typeof(Int32)));
			p = MazeBlockData[i, ii - 1];
			pp = MazeBlockData[i, ii + 1];
			Mr = MazeBlockData[i + 1, ii];
			Lus = MazeBlockData[i - 1, ii];
			// Each flag is 0 when the neighbour on that side holds one of its listed codes, and 1
			// for anything else, including 0 and 99.
			switch (p) {
			case 3:
				Pt = 0;
				break;

			case 5:
				Pt = 0;
				break;

			case 8:
				Pt = 0;
				break;

			case 9:
				Pt = 0;
				break;

			case 11:
				Pt = 0;
				break;

			case 12:
				Pt = 0;
				break;

			case 13:
				Pt = 0;
				break;

			default:
				if (p == 15) {
					Pt = 0;
				}
				else {
					Pt = 1;
				}
				break;

			}
			switch (Mr) {
			case 4:
				PtR = 0;
				break;

			case 6:
				PtR = 0;
				break;

			case 9:
				PtR = 0;
				break;

			case 10:
				PtR = 0;
				break;

			case 12:
				PtR = 0;
				break;

			case 13:
				PtR = 0;
				break;

			case 14:
				PtR = 0;
				break;

			default:
				if (Mr == 15) {
					PtR = 0;
				}
				else {
					PtR = 1;
				}
				break;

			}
			switch (pp) {
			case 1:
				PtD = 0;
				break;

			case 5:
				PtD = 0;
				break;

			case 7:
				PtD = 0;
				break;

			case 10:
				PtD = 0;
				break;

			case 11:
				PtD = 0;
				break;

			case 13:
				PtD = 0;
				break;

			case 14:
				PtD = 0;
				break;

			default:
				if (pp == 15) {
					PtD = 0;
				}
				else {
					PtD = 1;
				}
				break;

			}
			switch (Lus) {
			case 2:
				PtL = 0;
				break;

			case 6:
				PtL = 0;
				break;

			case 7:
				PtL = 0;
				break;

			case 8:
				PtL = 0;
				break;

			case 11:
				PtL = 0;
				break;

			case 12:
				PtL = 0;
				break;

			case 14:
				PtL = 0;
				break;

			default:
				if (Lus == 15) {
					PtL = 0;
				}
				else {
					PtL = 1;
				}
				break;

			}
			// PtM joins the flags in p, Mr, pp, Lus order. All sixteen patterns are matched, so Ps
			// is always set: p 3, Mr 0, pp 99, Lus 2 gives "0110" and Ps 10, and "1111" gives 99.
			PtM = Pt + string.Empty + PtR + string.Empty + PtD + string.Empty + PtL;
			if (PtM == "1111") {
				Ps = 99;
			}
			else {
				if (PtM == "0111") {
					Ps = 1;
				}
				else {
					if (PtM == "1011") {
						Ps = 2;
					}
					else {
						if (PtM == "1101") {
							Ps = 3;
						}
						else {
							if (PtM == "1110") {
								Ps = 4;
							}
							else {
								if (PtM == "0101") {
									Ps = 5;
								}
								else {
									if (PtM == "1010") {
										Ps = 6;
									}
									else {
										if (PtM == "0011") {
											Ps = 7;
										}
										else {
											if (PtM == "1001") {
												Ps = 8;
											}
											else {
												if (PtM == "1100") {
													Ps = 9;
												}
												else {
													if (PtM == "0110") {
														Ps = 10;
													}
													else {
														if (PtM == "0001") {
															Ps = 11;
														}
														else {
															if (PtM == "1000") {
																Ps = 12;
															}
															else {
																if (PtM == "0100") {
																	Ps = 13;
																}
																else {
																	if (PtM == "0010") {
																		Ps = 14;
																	}
																	else {
																		if (PtM == "0000") {
																			Ps = 15;
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			if (Ps != MazeBlockData[i, ii]) {
				MazeBlockData[i, ii] = Ps;
			}
			Fr--;
		}
	return;
	}
	
	/// <summary>
	/// Snaps FloorScr's local y to ScrMouseYon[0] while ScrMouseDistanceY is nonzero; x and z are
	/// kept.
	/// </summary>
	public virtual void FC_FloorScrollPointMove ()
	{
		if (ScrMouseDistanceY != 0) {
			float newY = ScrMouseYon[0];
			UnityEngine.Vector3 pos = FloorScr.transform.localPosition;
			pos.y = newY;
			FloorScr.transform.localPosition = pos;
		}
	return;
	}
	
	/// <summary>
	/// Glide step for one call. FloorScr moves by ScrMouseSpeedPos / 1.5 and the speed steps one
	/// unit toward zero, so repeated calls decay it: speed 6 moves y down 4 and leaves 5. At the
	/// bound the speed is zeroed and FloorScrollerOn cleared, and this method needs FloorScrollerOn
	/// to be 1.
	/// </summary>
	public virtual void FC_FloorScrollSlideMove (Int32 fnDistance)
	{
		if (TOMSystemLoading == 1) {
			if (FloorScrollerOn == 1) {
				float nmove = default(float);
				if (ScrMouseDistanceY != 0) {
					if (ScrMouseSpeedPos != 0) {
						nmove = ScrMouseSpeedPos / 1.5f;
						if (ScrMouseSpeedPos > 0) {
							// Positive speed continues while FloorScrPosition is at most 60 ×
							// (MaxFloor − 1), which is 540 for ten floors.
							if (FloorScrPosition <= 60 * (MaxFloor - 1)) {
								float newY = FloorScr.transform.localPosition.y - nmove;
								UnityEngine.Vector3 pos = FloorScr.transform.localPosition;
								pos.y = newY;
								FloorScr.transform.localPosition = pos;
								ScrMouseSpeedPos -= 1;
							}
							else {
								ScrMouseSpeedPos = 0;
								FloorScrollerOn = 0;
							}
						}
						if (ScrMouseSpeedPos < 0) {
							if (FloorScrPosition >= 0) {
								// nmove is negative in this branch, so subtracting it raises y.
								float newY = FloorScr.transform.localPosition.y - nmove;
								UnityEngine.Vector3 pos = FloorScr.transform.localPosition;
								pos.y = newY;
								FloorScr.transform.localPosition = pos;
								ScrMouseSpeedPos += 1;
							}
							else {
								ScrMouseSpeedPos = 0;
								FloorScrollerOn = 0;
							}
						}
					}
				}
			}
		}
	return;
	}
	
	/// <summary>
	/// Nudges FloorScr by 2 units per call while FloorScrPosition is outside 0 to 60 × (MaxFloor −
	/// 1): y + 2 above the upper bound, y − 2 below zero. Inside the range nothing moves, so a
	/// larger overshoot takes several calls.
	/// </summary>
	public virtual void FC_FloorScrollAutoPositionMove ()
	{
		if (FloorScrPosition > 60 * (MaxFloor - 1)) {
			float newY = FloorScr.transform.localPosition.y + 2;
			UnityEngine.Vector3 pos = FloorScr.transform.localPosition;
			pos.y = newY;
			FloorScr.transform.localPosition = pos;
		}
		else {
			if (FloorScrPosition < 0) {
				float newY = FloorScr.transform.localPosition.y - 2;
				UnityEngine.Vector3 pos = FloorScr.transform.localPosition;
				pos.y = newY;
				FloorScr.transform.localPosition = pos;
			}
		}
	return;
	}
	
	/// <summary>
	/// Recycles eight nodes as the list scrolls. Each node's visible height is computed, and a node
	/// that leaves the window jumps to the other end with its floor number shifted by eight.
	/// </summary>
	public virtual void FC_FloorNodeMoveY ()
	{
		Int32 i = default(Int32);
		float YPlane = default(float);
		i = 0;
		while (i <= 7) {
			// YPlane is how far FloorScr has moved from FloorScrBasePos, so subtracting it gives
			// the node's height on screen, truncated to an int.
			YPlane = FloorScrBasePos.transform.localPosition.y - FloorScr.transform.localPosition.y;
			FloorNodePosY[i] = (Int32)(FloorNode[i].transform.localPosition.y - YPlane);
			// The window runs from −271 to 269. A jump of 480 equals eight nodes at 60 units per
			// floor, matching the 8 added to FloorNodeNo. A node at −275 moves to about 205, and
			// floor 3 becomes floor 11. Only one jump happens per call.
			if (FloorNodePosY[i] <= -271) {
				float newY = FloorNode[i].transform.localPosition.y + 480;
				UnityEngine.Vector3 pos = FloorNode[i].transform.localPosition;
				pos.y = newY;
				FloorNode[i].transform.localPosition = pos;
				FloorNodeNo[i] = FloorNodeNo[i] + 8;
			}
			else {
				if (FloorNodePosY[i] >= 269) {
					float newY = FloorNode[i].transform.localPosition.y + -480;
					UnityEngine.Vector3 pos = FloorNode[i].transform.localPosition;
					pos.y = newY;
					FloorNode[i].transform.localPosition = pos;
					FloorNodeNo[i] = FloorNodeNo[i] + -8;
				}
			}
			// Numbers outside 1 to MaxFloor belong to floors that do not exist, so their image and
			// label are hidden.
			if (FloorNodeNo[i] < 1 || FloorNodeNo[i] > MaxFloor) {
				FloorNodeImage[i].enabled = false;
				textFloorNode[i].text = string.Empty;
			}
			else {
				FloorNodeImage[i].enabled = true;
				textFloorNode[i].text = LanguageData[10] + " " + FloorNodeNo[i];
			}
			i++;
		}
	return;
	}
	
	/// <summary>
	/// Sets each node's x from its distance to the selected floor: −75 for the selected floor, −45
	/// one floor away, −20 two floors away, and 0 for the rest.
	/// </summary>
	public virtual void FC_FloorNodeMoveX ()
	{
		Int32 i = default(Int32);
		i = 0;
		while (i <= 7) {
			if (FloorNodeNo[i] == ScrSelectFloorNo) {
				int newX = -75;
				UnityEngine.Vector3 pos = FloorNode[i].transform.localPosition;
				pos.x = newX;
				FloorNode[i].transform.localPosition = pos;
			}
			else {
				if (FloorNodeNo[i] == ScrSelectFloorNo - 1 || FloorNodeNo[i] == ScrSelectFloorNo + 1) {
					int newX = -45;
					UnityEngine.Vector3 pos = FloorNode[i].transform.localPosition;
					pos.x = newX;
					FloorNode[i].transform.localPosition = pos;
				}
				else {
					if (FloorNodeNo[i] == ScrSelectFloorNo - 2 || FloorNodeNo[i] == ScrSelectFloorNo + 2) {
						int newX = -20;
						UnityEngine.Vector3 pos = FloorNode[i].transform.localPosition;
						pos.x = newX;
						FloorNode[i].transform.localPosition = pos;
					}
					else {
						int newX = 0;
						UnityEngine.Vector3 pos = FloorNode[i].transform.localPosition;
						pos.x = newX;
						FloorNode[i].transform.localPosition = pos;
					}
				}
			}
			i++;
		}
	return;
	}
	
	/// <summary>
	/// Colours each node with floor numbers 1 to MaxFloor: green when CompleteFloor for that floor
	/// is positive, grey otherwise, and a translucent yellow (alpha 170) for the selected floor.
	/// CompleteFloor is indexed by floor number, so it needs MaxFloor + 1 entries.
	/// </summary>
	public virtual void FC_FloorNodeColorChange ()
	{
		Int32 i = default(Int32);
		Int32 NodeFloorNo = default(Int32);
		i = 0;
		while (i <= 7) {
			NodeFloorNo = FloorNodeNo[i];
			// Nodes outside the floor range are skipped and keep their previous colours;
			// FC_FloorNodeMoveY hides their image.
			if (NodeFloorNo > 0 && NodeFloorNo <= MaxFloor) {
				if (CompleteFloor[NodeFloorNo] > 0) {
					FloorNodeImage[i].color = new UnityEngine.Color32(0, 111, 48, 255);
					textFloorNode[i].color = new UnityEngine.Color32(65, 206, 41, 255);
				}
				else {
					FloorNodeImage[i].color = new UnityEngine.Color32(116, 116, 116, 255);
					textFloorNode[i].color = new UnityEngine.Color32(128, 128, 128, 255);
				}
				// Checked after the completion colour so the selection always wins.
				if (NodeFloorNo == ScrSelectFloorNo) {
					FloorNodeImage[i].color = new UnityEngine.Color32(255, 255, 0, 170);
					textFloorNode[i].color = new UnityEngine.Color32(247, 255, 199, 255);
				}
			}
			i++;
		}
	return;
	}
	
	/// <summary>
	/// Places the backdrop on a line set by the selected floor and MaxFloor. With MaxFloor 10 and
	/// floor 5: x = −141 + 21.6 × 5 = −33, y = 1409 − 227.7 × 5 = 270.5, z = −573 + 53.6 × 5 =
	/// −305. At the top floor it reaches (75, −868, −37).
	/// </summary>
	public virtual void FC_TowerBackScreenMove ()
	{
		float flMaxFloor = default(float);
		float Xpos = default(float);
		float Ypos = default(float);
		float Zpos = default(float);
		// Converting MaxFloor to float keeps each division fractional.
		flMaxFloor = MaxFloor;
		Xpos = 216f / flMaxFloor;
		Ypos = 2277 / flMaxFloor;
		Zpos = 536 / flMaxFloor;
		float xTarget = -141 + Xpos * ScrSelectFloorNo;
		UnityEngine.Vector3 bv = TowerBackTransform.localPosition;
		UnityEngine.Vector3 fvUp;
		UnityEngine.Vector3 fvFw;
		bv.x = xTarget;
		TowerBackTransform.localPosition = bv;
		float yTarget = 1409 - Ypos * ScrSelectFloorNo;
		fvUp = TowerBackTransform.localPosition;
		fvUp.y = yTarget;
		TowerBackTransform.localPosition = fvUp;
		float zTarget = -573 + Zpos * ScrSelectFloorNo;
		fvFw = TowerBackTransform.localPosition;
		fvFw.z = zTarget;
		TowerBackTransform.localPosition = fvFw;
	return;
	}
	
	/// <summary>
	/// Moves eight floor parts with their nodes. Each uses the same on-screen height as
	/// FC_FloorNodeMoveY, plus 291, then wraps by 480.
	/// </summary>
	public virtual void FC_TowerObjectFloorPartsMove ()
	{
		Int32 i = default(Int32);
		float YPlane = default(float);
		float RanHeight = default(float);
		i = 0;
		while (i <= 7) {
			YPlane = FloorScrBasePos.transform.localPosition.y - FloorScr.transform.localPosition.y;
			FloorNodePosY[i] = (Int32)(FloorNode[i].transform.localPosition.y - YPlane);
			// The y is set fresh from the node every call, so wraps never build up. A node at 240
			// gives 531, which is 520 or more, so the part moves to 51.
			RanHeight = FloorNodePosY[i] + 291;
			UnityEngine.Vector3 partsPos = FloorPartsTransform[i].localPosition;
			partsPos.y = RanHeight;
			FloorPartsTransform[i].localPosition = partsPos;
			if (RanHeight <= -80) {
				float newY = FloorPartsTransform[i].localPosition.y + 480;
				UnityEngine.Vector3 pos = FloorPartsTransform[i].localPosition;
				pos.y = newY;
				FloorPartsTransform[i].localPosition = pos;
			}
			else {
				if (RanHeight >= 520) {
					float newY = FloorPartsTransform[i].localPosition.y + -480;
					UnityEngine.Vector3 pos = FloorPartsTransform[i].localPosition;
					pos.y = newY;
					FloorPartsTransform[i].localPosition = pos;
				}
			}
			i++;
		}
	return;
	}
	
	/// <summary>
	/// Does for StorageScr what FC_FloorScrollPointMove does for FloorScr, using
	/// ScrSrgMouseDistanceY and ScrSrgMouseYon[0].
	/// </summary>
	public virtual void FC_StorageScrollPointMove ()
	{
		if (ScrSrgMouseDistanceY != 0) {
			float newY = ScrSrgMouseYon[0];
			UnityEngine.Vector3 pos = StorageScr.transform.localPosition;
			pos.y = newY;
			StorageScr.transform.localPosition = pos;
		}
	return;
	}
	
}
