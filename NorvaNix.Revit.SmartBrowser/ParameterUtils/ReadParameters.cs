/*
 * Builds or extends a family-library catalog by opening each selected .rfa file in Revit and
 * recording its category, folder path, host type, version, thumbnail path and per-type parameter
 * values as oFamily and oType records. When newXml is false, the saved catalog is loaded first,
 * and files whose path it already lists are skipped. A family with a matching .txt file is read by
 * loading it into a temporary copy of a template project and editing it from there. Any other
 * family is read straight from its opened document. The list is written to the XML file at
 * periodic checkpoints, on cancel and at the end. Each cancel return and the normal end detach the
 * dialog handler, delete the template copy and dispose the thumbnail creator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using NorvaNix.Revit.SmartBrowser.FailuresHandling;
using NorvaNix.Revit.SmartBrowser.LoggerUtilities;
using NorvaNix.Revit.SmartBrowser.ThumbnailCreator;
using NorvaNix.Revit.SmartBrowser.CommonFunctions;
using NorvaNix.SmartBrowser.Mui;
using NorvaNix.ProgressBar;
using NorvaNix.SmartBrowser.Common;
using NorvaNix.SmartBrowser.Models.FamilyLibrary;
using NorvaNix.Utilities;
using NorvaNix.Utilities.AppDomainUtils;
using NorvaNix.Revit.Extentions.MEP.Global;

namespace NorvaNix.Revit.SmartBrowser.ParameterUtils
{
	/// <summary>
	/// Read Revit Parameters.
	/// </summary>
	public class ReadParameters
	{
		/// <summary>
		/// XML file path
		/// </summary>
		private string XMLFilePath = string.Empty;

		/// <summary>
		/// True to export dwfx
		/// </summary>
		public bool exportDwfx = false;

		/// <summary>
		/// Connect to Revit and read parameters of each family according to selection.
		/// </summary>
		/// <param name="RfaFilePaths"></param>
		/// <param name="rootFolder"></param>
		/// <param name="rootPath"></param>
		/// <param name="_uiApp"></param>
		/// <param name="newXml">When it's false (Default) will make reload families from XML, True will create new families list. </param>
		public void CollectDataParameters(HashSet<string> RfaFilePaths, string rootFolder, string rootPath, UIApplication _uiApp, bool newXml)
		{
			// Nothing is read, saved or shown when no Revit UI application is supplied; all setup
			// and the loop sit inside this check.
			if(_uiApp != null)
			{
				// Resolves the catalog path into XMLFilePath through a ref argument before any
				// load or save uses it.
				CommonFunctions.CommonFunctions.GetXMLFilePathWithPermissionCheck(ref XMLFilePath);
				//subscribe to DialogBoxShowing event
				_uiApp.DialogBoxShowing += DialogWindowsManager.Application_DialogBoxShowing;
				// Thumbnails are created at 128 by 128 pixels. The creator is disposed on every return.
				ThumbnailCreator.ThumbnailCreator thumbnailCreator = new ThumbnailCreator.ThumbnailCreator(128, 128);
				// Puts a fresh working copy of the template project in place, overwriting any
				// leftover. The catalog-backed route loads families into this copy, which is
				// deleted after each such family and on every cancel and the normal end. The
				// dialog handler subscribed just above stays attached until one of those exits
				// detaches it.
				System.IO.File.Copy(SBGlobalConstants.FilePath_RfaTemplate, SBGlobalConstants.fullPathTemplateToCopy, true);
				Families families = new();
				Families existingXML = new();
				// With newXml false the saved catalog is loaded twice: families is the list that
				// gets appended to and saved, while existingXML is only consulted to skip paths it
				// already lists. With newXml true both stay as new empty objects.
				if(!newXml)
				{
				families = XMLDataClases.FamiliesUtils.OpenFamiliesLibraryFromPath(XMLFilePath);
				existingXML = XMLDataClases.FamiliesUtils.OpenFamiliesLibraryFromPath(XMLFilePath);
				}

				// When loading gave back null, an empty list is created so later Add and Count
				// calls have a collection to work on.
				if(families == null)
				{
					families = new();
					families.Family= new();
				}
				Autodesk.Revit.ApplicationServices.Application m_rvtApp = _uiApp.Application;
				oFamily oFam;
				// RfaFilePaths is a HashSet, so each file is reached with ElementAt(i), which
				// walks the set in its enumeration order; every lookup within one iteration uses
				// the same index.
				int count = RfaFilePaths.Count;
				int nextSaveIndex = 100;
				int saveInterval = 100;
				// Checkpoint saves happen every saveInterval families, starting at index nextSaveIndex. With
				// 250 files the catalog is saved after indexes 100 and 200, and after 249 once the
				// target is clamped. With 40 files both values become 40 and the target is clamped
				// to 39, so the only checkpoint is the last file.
				if(count < nextSaveIndex)
				{
					nextSaveIndex = count;
					saveInterval = count;
				}

				int countSuccess = 0; //Count successfull added to family library
				// countAll starts at the number of selected files and is lowered once for each
				// file already in the catalog and once for each file that fails. With 10 files, 3
				// already cataloged and 1 failing, the final message reads 6/6.
				int countAll = RfaFilePaths.Count; //Count all Families selected
				// The progress window is shown with a cancel button; its WasTerminatedByUser flag
				// is polled at the top of each iteration, after a failed family and after each
				// added family.
				Progress.Show(SmartBrowserMui.GetString("messageReadingData"), true, false);
				Progress.ProgressMargue();
				Progress.ShowCancelButton();
				for(int i = 0; i < count; i++)
				{
					// Check if the user terminated.
					if(Progress.WasTerminatedByUser)
					{
						//For the sample deletion.
						if(Progress.IsShown)
						{
							// Hides the progress window before saving whatever was collected so
							// far.
							Progress.Hide(true);
						}

						// Only a non-empty list is written, so cancelling before any family was
						// added leaves the XML file untouched.
						try
						{
							//The Plugin process was aborted by the user.
							if(families != null && families.Family != null && families.Family.Count > 0)
								families.SerializeXmlWithPath(XMLFilePath);
						}
						catch(Exception smallerExce)
						{
							try
							{
								LoggingUtilities.WriteToLogFile("Finished Reading RFA Files, serialization error\r\n" + smallerExce.Message, string.Empty, families.Family.Count());
							}
							catch
							{
							}
						}

						// Teardown for a cancel: detach the dialog handler, delete the template
						// copy and dispose the thumbnail creator, then leave without the summary
						// message.
						_uiApp.DialogBoxShowing -= DialogWindowsManager.Application_DialogBoxShowing;
						InputOutputUtilities.DeleteFile(SBGlobalConstants.fullPathTemplateToCopy);
						try
						{
							thumbnailCreator.Dispose();
						}
						catch
						{
						}
						return;
					}

					bool addNewFamily = true;
					// Check if the familyLibraryContains the relative file
					if(existingXML != null && existingXML.Family.Count > 0)
					{
						// A file counts as already cataloged when some entry's Path equals its
						// full path exactly (ordinal, case-sensitive compare); such files are not
						// opened and are taken out of countAll.
						var result = existingXML.Family.Where(fam => fam.Path.Equals(RfaFilePaths.ElementAt(i).ToString()));
						if(result != null && result.Count() > 0)
						{
							addNewFamily = false;
							countAll--;
						}
					}
					else
					{
						addNewFamily = true;
					}

					if(addNewFamily)
					{
						// once in 100 documents cout the updated families list , that will allow the user later to terminate the plugin and check family library
						if(i > nextSaveIndex)
						{
							nextSaveIndex = i;
							nextSaveIndex += saveInterval;
						}

						if(nextSaveIndex > count - 1)
						{
							nextSaveIndex = count - 1;
						}

						// Declared outside the try so both catch blocks can roll back transactions
						// and close whatever was opened; which of them is still null tells the
						// cleanup how far reading got.
						Document familyDocFromRvt = null;
						Document docTemplate = null;
						Document docTemplateAfter = null;
						Transaction transactionFromRevit = null;
						Transaction transactionLoad = null;
						try
						{
							string fileFullPath = RfaFilePaths.ElementAt(i).ToString();
							Progress.SetComment((i + 1).ToString() + "/" + count.ToString() + " " + fileFullPath);
							// The path is split on backslashes to find the rootFolder segment. For
							// C:\Lib\Root\Doors\Wood\door.rfa with rootFolder Root, the search
							// stops at index 2, the family name is door, the folder name is Wood
							// and fullDirectory is C:\Lib\Root\Doors\Wood\.
							string[] urlFamilySplit = fileFullPath.Split('\\');

							int iFolder = 0;
							iFolder = 0;
							// If no segment matches, iFolder ends at the file-name index, so the
							// nested-folder loop below does not run and ParentFolderName keeps
							// whatever oFamily starts with.
							for(; iFolder < urlFamilySplit.Length - 1; iFolder++)
							{
								if(urlFamilySplit[iFolder].Equals(rootFolder))
								{
									break;
								}
							}

							string familyNameWithExtention = urlFamilySplit[urlFamilySplit.Length - 1];
							string familiesFolderName = urlFamilySplit[urlFamilySplit.Length - 2];
							// Replace removes every occurrence of the lowercase text .rfa, not
							// only the extension at the end.
							string familyNameWithoutExtention = familyNameWithExtention.Replace(".rfa", string.Empty);
							string fullDirectory = RfaFilePaths.ElementAt(i).ToString().Replace(familyNameWithExtention, string.Empty);
							string pngFileUrl = fileFullPath + ".png";
							// create new oFamily
							oFam = new oFamily();

							bool thumbnailExist = false;
							string version = string.Empty;
							// Tries to extract the thumbnail embedded in the file into pngFileUrl;
							// the return value says whether a PNG now exists, and version receives
							// what the file's storage reports.
							thumbnailExist = CommonFunctions.CommonFunctions.CreatePngFromOleStorage(fileFullPath, pngFileUrl, thumbnailExist, ref version);

							// A version that is empty or does not start with 20 is replaced by the
							// year of the file's last write time, such as 2021.
							if(string.IsNullOrEmpty(version) || !version.StartsWith("20"))
							{
								version = InputOutputUtilities.GetLastWriteTime(fileFullPath).ToString("yyyy");
							}

							if(!string.IsNullOrEmpty(version))
							{
								oFam.Version = version;
							}

							// get current count in library
							int countIn = families.Family.Count();

							// try to create thumnail if it not exist
							CommonFunctions.CommonFunctions.CreatePngWithThumbnailCreator(thumbnailCreator, fileFullPath, pngFileUrl, thumbnailExist, countIn);

							// The thumbnail creator is given the extraction result just above; the
							// PNG path is recorded on the family whether or not a file was
							// produced.
							oFam.PNGPath = pngFileUrl;
							// The transaction uses FailureManager as failures preprocessor and
							// clears failures after rollback. It stays open while the family is
							// read and is also handed to the DWFX export.
							familyDocFromRvt = m_rvtApp.OpenDocumentFile(RfaFilePaths.ElementAt(i).ToString());
							transactionFromRevit = new Transaction(familyDocFromRvt);
							FailureHandlingOptions failureHandling =
								transactionFromRevit.GetFailureHandlingOptions();
							// Create a failure handling instance that collects all errors
							failureHandling.SetFailuresPreprocessor(new FailureManager());
							failureHandling.SetClearAfterRollback(true);
							transactionFromRevit.SetFailureHandlingOptions(failureHandling);
							transactionFromRevit.Start(ConfigAppDomain.GetComponentDisplayName());
							oFam.Types = new();
							// Any exception from here on, such as one from reading the category or
							// host type, is caught by the outer catch, which logs it and skips the
							// file.
							oFam.Category = familyDocFromRvt.OwnerFamily.FamilyCategory.Name;
							oFam.FamilyName = familyNameWithoutExtention;
							oFam.FolderName = familiesFolderName;
							oFam.RootFolder = rootPath;
							oFam.UnitType = familyDocFromRvt.DisplayUnitSystem.ToString();
							// get names of all nested folders
							for(int j = iFolder; j <= urlFamilySplit.Length - 2; j++)
							{
								// Builds ParentFolderName from the rootFolder segment down to the
								// containing folder, joined with backslashes: in the example
								// above, Root\Doors\Wood.
								if(j == iFolder)
								{
									oFam.ParentFolderName += urlFamilySplit[j];
								}
								else if(j == urlFamilySplit.Length - 2)
								{
									oFam.ParentFolderName = oFam.ParentFolderName + "\\" + urlFamilySplit[j];
								}
								else
								{
									oFam.ParentFolderName = oFam.ParentFolderName + "\\" + urlFamilySplit[j];
								}
							}

							FamilyManager familyManager = familyDocFromRvt.FamilyManager;
							HostTypeManager.HostType host = HostTypeManager.GetFamilyHostType(familyDocFromRvt, familyManager, true);
							// The host type text is the enum name followed by a localized suffix.
							oFam.HostType = host.ToString() + SmartBrowserMui.GetString("messageBased");

							// export to DWFX
							if(exportDwfx)
							{
								CommonFunctions.CommonFunctions.ExportDWFXFileForFamily(oFam, familyDocFromRvt, transactionFromRevit, fileFullPath, familyNameWithExtention, fullDirectory, countIn);
							}

							oFam.DateModified = InputOutputUtilities.GetLastWriteTime(RfaFilePaths.ElementAt(i)).ToString();
							oFam.Path = RfaFilePaths.ElementAt(i).ToString();
							// A .txt file with the family's name next to it (the name Revit uses
							// for a type catalog) switches to the template route below. Without
							// one, types and parameters are read straight from the opened family
							// document.
							if(!InputOutputUtilities.FileExists(oFam.Path.Replace(".rfa", ".txt")))
							{
								FamilyTypeSet famTypeSetRvt = familyDocFromRvt.FamilyManager.Types;
								foreach(FamilyType famTypeRvt in famTypeSetRvt)
								{
									bool readTheFamily = true;
									// A type with a blank name is skipped only when the family has
									// other types. A family whose single type is blank keeps it,
									// and that type is named after the family.
									if(famTypeSetRvt.Size > 1 && string.IsNullOrEmpty(famTypeRvt.Name.Trim()))
									{
										// ignore the Element použití as it creates empty type in each model
										readTheFamily = false;
									}
									if(readTheFamily)
									{
										oType oT = new oType();
										oT.Name = famTypeRvt.Name;
										if(string.IsNullOrEmpty(oT.Name.Trim()))
										{
											oT.Name = oFam.FamilyName;
										}
										oT.Parameters = new();
										// For each kept type, all family parameters are walked and
										// their values read for that type, so every oType holds a
										// full parameter list.
										System.Collections.IEnumerator ierFamPar = familyDocFromRvt.FamilyManager.Parameters.GetEnumerator();
										while(ierFamPar.MoveNext())
										{
											if(ierFamPar.Current is FamilyParameter)
											{
												FamilyParameter famPar = ierFamPar.Current as FamilyParameter;
												string strValue = GetFamilyParameters.GetParameterValueAsString(familyDocFromRvt, famTypeRvt, famPar);
												bool isString = false;
												bool isInstanceProperty = famPar.IsInstance;
												// The flag passed as isString is true only for
												// parameters stored as Double.
												if(famPar.StorageType == StorageType.Double)
												{
													isString = true;
												}

												// The chart reader configuration parameter is still
												// listed, but its value is stored as empty.
												if(!string.IsNullOrEmpty(famPar.Definition.Name) && famPar.Definition.Name.Trim().Equals(GlobalDiffusersParameters.chartReaderConfiguration))
												{
													// Remove Chart reader configuration the value is very long and is not must
													strValue = string.Empty;
												}

												if(!string.IsNullOrEmpty(famPar.Definition.Name))
												{
													oT.Parameters.Add(new ParameterData(famPar.Definition.Name, strValue, isInstanceProperty, isString));
												}
											}
										}

										oFam.Types.Add(oT);
									}
								}

								// The transaction is committed only if it is still started, then
								// the family is closed without saving.
								if(transactionFromRevit != null && transactionFromRevit.GetStatus() == TransactionStatus.Started)
								{
									transactionFromRevit.Commit();
								}

								familyDocFromRvt.Close(false);
							}
							else
							{
								// On the catalog route the family document is committed and closed
								// first, before the family is loaded from its path into the
								// template copy.
								if(transactionFromRevit != null && transactionFromRevit.GetStatus() == TransactionStatus.Started)
								{
									transactionFromRevit.Commit();
								}

								familyDocFromRvt.Close(false);
								// Read conf file
								try
								{
									// The template copy is deleted after each catalog-backed
									// family, so it is copied again here when missing.
									if(!InputOutputUtilities.FileExists(SBGlobalConstants.fullPathTemplateToCopy))
									{
										System.IO.File.Copy(SBGlobalConstants.FilePath_RfaTemplate, SBGlobalConstants.fullPathTemplateToCopy, true);
									}

									Family loadedFamily = null;
									docTemplate = m_rvtApp.OpenDocumentFile(SBGlobalConstants.fullPathTemplateToCopy);
									transactionLoad = new Transaction(docTemplate);
									FailureHandlingOptions failureHandlingLocal =
										transactionLoad.GetFailureHandlingOptions();
									// Create a failure handling instance that collects all errors
									failureHandlingLocal.SetFailuresPreprocessor(new FailureManager());
									failureHandlingLocal.SetClearAfterRollback(true);
									transactionLoad.SetFailureHandlingOptions(failureHandlingLocal);
									transactionLoad.Start(ConfigAppDomain.GetComponentDisplayName());
									// Loading from oFam.Path into the template project and then
									// calling EditFamily gives a family document whose types are
									// read by the same rules as the direct route.
									docTemplate.LoadFamily(oFam.Path, out loadedFamily);
									docTemplateAfter = docTemplate.EditFamily(loadedFamily);
									FamilyTypeSet famTypeSetRvt = docTemplateAfter.FamilyManager.Types;
									foreach(FamilyType famTypeRvt in famTypeSetRvt)
									{
										bool readTheFamily = true;
										if(famTypeSetRvt.Size > 1 && string.IsNullOrEmpty(famTypeRvt.Name.Trim()))
										{
											// ignore the Element použití as it creates empty type in each model
											readTheFamily = false;
										}
										if(readTheFamily)
										{
											oType oT = new oType();
											oT.Name = famTypeRvt.Name;
											if(string.IsNullOrEmpty(oT.Name.Trim()))
											{
												oT.Name = oFam.FamilyName;
											}
											oT.Parameters = new();
											System.Collections.IEnumerator ierFamPar = docTemplateAfter.FamilyManager.Parameters.GetEnumerator();
											while(ierFamPar.MoveNext())
											{
												if(ierFamPar.Current is FamilyParameter)
												{
													FamilyParameter famPar = ierFamPar.Current as FamilyParameter;
													string strValue = GetFamilyParameters.GetParameterValueAsString(docTemplateAfter, famTypeRvt, famPar);
													bool isString = false;
													bool isInstanceProperty = famPar.IsInstance;
													if(famPar.StorageType == StorageType.Double)
													{
														isString = true;
													}

													if(!string.IsNullOrEmpty(famPar.Definition.Name) && famPar.Definition.Name.Trim().Equals(GlobalDiffusersParameters.chartReaderConfiguration))
													{
														// Remove Chart reader configuration the value is very long and is not must
														strValue = string.Empty;
													}

													if(!string.IsNullOrEmpty(famPar.Definition.Name))
													{
														oT.Parameters.Add(new ParameterData(famPar.Definition.Name, strValue, isInstanceProperty, isString));
													}
												}
											}

											oFam.Types.Add(oT);
										}
									}

									// Commit, close the edited family and the template without
									// saving, then delete the template copy so the next family
									// starts from a fresh one.
									if(transactionLoad != null && transactionLoad.GetStatus() == TransactionStatus.Started)
									{
										transactionLoad.Commit();
									}

									docTemplateAfter.Close(false);
									docTemplate.Close(false);
									if(InputOutputUtilities.FileExists(SBGlobalConstants.fullPathTemplateToCopy))
									{
										InputOutputUtilities.DeleteFile(SBGlobalConstants.fullPathTemplateToCopy);
									}
								}
								catch(Exception exce)
								{
									// A failure on the catalog route is logged with the file path
									// and the current catalog size, and the file is taken out of
									// countAll.
									try
									{
										LoggingUtilities.WriteToLogFile(exce.Message, RfaFilePaths.ElementAt(i).ToString(), families.Family.Count());
									}
									catch
									{
									}
									countAll--;
									if(transactionFromRevit != null && transactionFromRevit.GetStatus() == TransactionStatus.Started)
									{
										transactionFromRevit.RollBack();
									}

									// A null transactionLoad means the failure came before the
									// template transaction was created, so the family document is
									// closed from here; a Close that throws is logged and ignored.
									if(transactionFromRevit != null && transactionLoad == null)
									{
										transactionFromRevit.Dispose();
										try
										{
											familyDocFromRvt.Close(false);
										}
										catch(Exception dExce)
										{
											try
											{
												LoggingUtilities.WriteToLogFile(dExce.Message, RfaFilePaths.ElementAt(i).ToString(), families.Family.Count());
											}
											catch
											{
											}
										}
									}
									if(transactionLoad != null && transactionLoad.GetStatus() == TransactionStatus.Started)
									{
										transactionLoad.RollBack();
									}

									// Once the template transaction exists, both the edited family
									// and the template are closed, each in its own try so one
									// failing close does not stop the other.
									if(transactionLoad != null)
									{
										transactionLoad.Dispose();
										try
										{
											docTemplateAfter.Close(false);
										}
										catch(Exception cExce)
										{
											try
											{
												LoggingUtilities.WriteToLogFile(cExce.Message, RfaFilePaths.ElementAt(i).ToString(), families.Family.Count());
											}
											catch
											{
											}
										}
										try
										{
											docTemplate.Close(false);
										}
										catch(Exception cExce)
										{
											try
											{
												LoggingUtilities.WriteToLogFile(cExce.Message, RfaFilePaths.ElementAt(i).ToString(), families.Family.Count());
											}
											catch
											{
											}
										}
									}

									// check if the user terminated.
									if(Progress.WasTerminatedByUser)
									{
										// A cancel noticed after a failed family saves the list
										// and tears down the same way as at the top of the loop.
										try
										{
											//The Plugin process was aborted by the user.
											if(families != null && families.Family != null && families.Family.Count > 0)
												families.SerializeXmlWithPath(XMLFilePath);
										}
										catch(Exception smallerExce)
										{
											try
											{
												LoggingUtilities.WriteToLogFile("Finished Reading RFA Files, serialization error\r\n" + smallerExce.Message, string.Empty, families.Family.Count());
											}
											catch
											{
											}
										}

										_uiApp.DialogBoxShowing -= DialogWindowsManager.Application_DialogBoxShowing;
										// For the sample deletion.
										if(Progress.IsShown)
										{
											Progress.Hide(true);
										}
										InputOutputUtilities.DeleteFile(SBGlobalConstants.fullPathTemplateToCopy);
										try
										{
											thumbnailCreator.Dispose();
										}
										catch
										{
										}
										return;
									}

									continue; // skip adding the corrupted family to lib.
								}
							}

							// Only reached when reading succeeded on either route; the family is
							// appended and counted.
							families.Family.Add(oFam);
							countSuccess++;

							// check if the user terminated.
							if(Progress.WasTerminatedByUser)
							{
								// Checking cancel right after adding means the saved list includes
								// the family just read.
								try
								{
									//The Plugin process was aborted by the user.
									if(families != null && families.Family != null && families.Family.Count > 0)
										families.SerializeXmlWithPath(XMLFilePath);
								}
								catch(Exception smallerExce)
								{
									try
									{
										LoggingUtilities.WriteToLogFile("Finished Reading RFA Files, serialization error\r\n" + smallerExce.Message, string.Empty, families.Family.Count());
									}
									catch
									{
									}
								}
								_uiApp.DialogBoxShowing -= DialogWindowsManager.Application_DialogBoxShowing;

								InputOutputUtilities.DeleteFile(SBGlobalConstants.fullPathTemplateToCopy);
								//For the sample deletion.
								if(Progress.IsShown)
								{
									Progress.Hide(true);
								}
								try
								{
									thumbnailCreator.Dispose();
								}
								catch
								{
								}

								return;
							}

							// Save every saveInterval
							if(i == nextSaveIndex)
							{
								// Checkpoint save when i reaches the target, after which the
								// target moves one interval on. If saving throws, the target stays
								// put and the check near the top of the loop moves it once i
								// passes it.
								try
								{
									if(families != null && families.Family != null && families.Family.Count > 0)
										families.SerializeXmlWithPath(XMLFilePath);
									nextSaveIndex += saveInterval;
								}
								catch
								{
									continue;
								}
							}
						}
						catch(Exception exce)
						{
							// Outer catch for failures before the branch or on the direct route,
							// such as opening the file. It logs, lowers countAll, and releases
							// transactions and documents by the same rules as the inner catch.
							try
							{
								LoggingUtilities.WriteToLogFile(exce.Message, RfaFilePaths.ElementAt(i).ToString(), families.Family.Count());
							}
							catch
							{
							}
							countAll--;
							if(transactionFromRevit != null && transactionFromRevit.GetStatus() == TransactionStatus.Started)
							{
								transactionFromRevit.RollBack();
							}

							if(transactionFromRevit != null && transactionLoad == null)
							{
								transactionFromRevit.Dispose();
								try
								{
									familyDocFromRvt.Close(false);
								}
								catch(Exception bExce)
								{
									try
									{
										LoggingUtilities.WriteToLogFile(bExce.Message, RfaFilePaths.ElementAt(i).ToString(), families.Family.Count());
									}
									catch
									{
									}
								}
							}
							if(transactionLoad != null && transactionLoad.GetStatus() == TransactionStatus.Started)
							{
								transactionLoad.RollBack();
							}

							if(transactionLoad != null)
							{
								transactionLoad.Dispose();
								try
								{
									docTemplateAfter.Close(false);
								}
								catch(Exception cExce)
								{
									try
									{
										LoggingUtilities.WriteToLogFile(cExce.Message, RfaFilePaths.ElementAt(i).ToString(), families.Family.Count());
									}
									catch
									{
									}
								}
								try
								{
									docTemplate.Close(false);
								}
								catch(Exception vExce)
								{
									try
									{
										LoggingUtilities.WriteToLogFile(vExce.Message, RfaFilePaths.ElementAt(i).ToString(), families.Family.Count());
									}
									catch
									{
									}
								}
							}

							// After a failure the cancel flag is checked once more, so a cancel
							// during a failing family still saves what was collected.
							if(Progress.WasTerminatedByUser)
							{
								try
								{
									//The Plugin process was aborted by the user.
									if(families != null && families.Family != null && families.Family.Count > 0)
										families.SerializeXmlWithPath(XMLFilePath);
								}
								catch(Exception smallerExce)
								{
									try
									{
										LoggingUtilities.WriteToLogFile("Finished Reading RFA Files, serialization error\r\n" + smallerExce.Message, string.Empty, families.Family.Count());
									}
									catch
									{
									}
								}
								_uiApp.DialogBoxShowing -= DialogWindowsManager.Application_DialogBoxShowing;
								//For the sample deletion.
								if(Progress.IsShown)
								{
									Progress.Hide(true);
								}
								InputOutputUtilities.DeleteFile(SBGlobalConstants.fullPathTemplateToCopy);
								try
								{
									thumbnailCreator.Dispose();
								}
								catch
								{
								}
								return;
							}

							continue;// skip inner and outer if
					}
					}
				}

				// Final save of the whole list after the loop; a failure is logged and the save is
				// tried once more, and a second failure is only logged.
				try
				{
					if(families != null && families.Family != null && families.Family.Count > 0)
						families.SerializeXmlWithPath(XMLFilePath);
				}
				catch(Exception finalExce)
				{
					try
					{
						LoggingUtilities.WriteToLogFile("Finished Reading RFA Files, serialization error\r\n" + finalExce.Message, string.Empty, families.Family.Count());
					}
					catch
					{
					}
					try
					{
						if(families != null && families.Family != null && families.Family.Count > 0)
							families.SerializeXmlWithPath(XMLFilePath);
					}
					catch(Exception retryExce)
					{
						try
						{
							LoggingUtilities.WriteToLogFile("Finished Reading RFA Files, serialization error\r\n" + retryExce.Message, string.Empty, families.Family.Count());
						}
						catch
						{
						}
					}
				}

				// Normal-end teardown: the template copy is removed, the dialog handler detached
				// and the progress window closed before the creator is disposed.
				if(InputOutputUtilities.FileExists(SBGlobalConstants.fullPathTemplateToCopy))
				{
					InputOutputUtilities.DeleteFile(SBGlobalConstants.fullPathTemplateToCopy);
				}
				_uiApp.DialogBoxShowing -= DialogWindowsManager.Application_DialogBoxShowing;
				Progress.Hide();
				if(thumbnailCreator != null)
				{
					try
					{
						thumbnailCreator.Dispose();
					}
					catch
					{
					}
				}
				// The summary shows countAll, then countSuccess, then localized text; see the
				// worked example at the counters.
				MessageBox.Show(countAll.ToString() + "/" + countSuccess.ToString() + SmartBrowserMui.GetString("messageElementsWereAddedSuccessfully"), ConfigAppDomain.GetComponentDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
	}
}
