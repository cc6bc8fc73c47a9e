/*
 * Builds three SQL where clauses, one each for the CA, US and EU soil climate crop layers, from
 * the panel's filter controls, and applies them as layer definition queries on the map.
 * ApplyQuery_Click adds filters in a fixed order: crops per region, soil taxa, texture group,
 * lower bounds, upper bounds, then slope classes. Three local flags record whether a region's
 * string already holds a clause, so the next clause is prefixed with AND. Numeric thresholds pass
 * through ToSqlNumber, and crop column names come from per-region hashtables stored in the shared
 * cropHash field. The remaining handlers enable each threshold text box only while its checkbox is
 * ticked, which keeps the input in step with what the query will read.
 */
namespace ENASGIPS
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using ESRI.ArcGIS.Framework;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using ESRI.ArcGIS.Output;
  
     public partial class ControlPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Turns a threshold typed by the user into the literal placed after a comparison operator,
        /// so every comparison clause stays syntactically complete whatever was typed.
        /// </summary>
        private static string ToSqlNumber(string text)
        {
            double value;
            // Parsing uses the invariant culture with NumberStyles.Float, which accepts
            // surrounding white space, a leading sign, a decimal point and an exponent, but no
            // thousands separator. The parsed double is used only as a test and is then discarded.
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                // The original text is returned, trimmed rather than reformatted, so " 2.5 "
                // becomes "2.5" and "1e3" stays "1e3".
                return text.Trim();
            }
            // Empty, blank or unparsable text yields the SQL keyword NULL. For example "1,5" fails
            // because the invariant culture uses a point and thousands are not allowed, giving
            // "T_OC >= NULL". Under standard SQL null rules such a comparison is not true for any
            // row.
            return "NULL";
        }

        /// <summary>
        /// Builds queryStringCA, queryStringUS and queryStringEU by appending clauses in a fixed
        /// order, shows them in the SQL text boxes, and applies each one to its layer when that
        /// region's query checkbox is ticked. Each block follows the same rule: if the region's
        /// flag is set, append " AND " plus the clause; otherwise start the string with the clause
        /// and set the flag.
        /// </summary>
        private void ApplyQuery_Click(object sender, EventArgs e)
        {
            // Each string starts empty and stays empty for a region only if no filter at all
            // applies to it. The emptiness test near the end depends on this.
            string queryStringCA, queryStringUS, queryStringEU;
            // Outside the crop loops, a true flag means the region's string already holds a
            // clause, so the next clause needs an AND. Inside each crop loop, the same flag marks
            // that the first crop has been written and later crops need an OR.
            bool caCrop, usCrop, euCrop;                        

            queryStringCA = "";
            queryStringUS = "";
            queryStringEU = "";
            
            caCrop = false;
            usCrop = false;
            euCrop = false;
           
            // Crop clause for CA: one "column > 0" test per checked crop, ORed together inside
            // parentheses.
            if (ckListCropsCA.CheckedItems.Count > 0)
            {
                // cropHash is a class field, not a local. Each region's block replaces it with
                // that region's table, so after this method it holds the last table loaded.
                cropHash = GetHashtableCA();

                // With two checked items that the table maps to columns c1 and c2, this block
                // produces " ( c1 > 0 OR c2 > 0 ) ".
                queryStringCA += " ( ";
                for (int ii = 0; ii < ckListCropsCA.CheckedItems.Count; ii++)
                {
                    // The first checked item is written bare and sets the flag. Every later item
                    // is prefixed with " OR ".
                    if (caCrop)
                    {                        
                        string tempCrop = (string)cropHash[ckListCropsCA.CheckedItems[ii]]; //From the hashtable get the crop id corresponding of the Combox value selected
                        queryStringCA += " OR " + tempCrop + " > 0";
                    }
                    else
                    {
                        string tempCrop = (string)cropHash[ckListCropsCA.CheckedItems[ii]]; //From the hashtable get the crop id corresponding of the Combox value selected
                        queryStringCA += tempCrop + " > 0";                        
                        caCrop = true;
                    }                 
                   
                }
                // Closes the group. The flag is cleared because the crop loop used it only as a
                // first-item marker; it is set again below from the checked count.
                queryStringCA += " ) ";
                caCrop = false;
            }            
           
            // Same crop clause for US, using its own list and the table from GetHashtableUS.
            if (ckListCropsUS.CheckedItems.Count > 0)
            {
                // Overwrites the shared cropHash with the US table before any US lookups.
                cropHash = GetHashtableUS();

                queryStringUS += " ( ";
                for (int ii = 0; ii < ckListCropsUS.CheckedItems.Count; ii++)
                {
                    if (usCrop)
                    {
                        
                        string tempCrop = (string)cropHash[ckListCropsUS.CheckedItems[ii]]; //From the hashtable get the crop id corresponding of the Combox value selected
                        queryStringUS += " OR " + tempCrop + " > 0";
                    }
                    else
                    {
                        string tempCrop = (string)cropHash[ckListCropsUS.CheckedItems[ii]]; //From the hashtable get the crop id corresponding of the Combox value selected
                        queryStringUS += tempCrop + " > 0";                        
                        usCrop = true;
                    }                    
                }
                // Closes the US group and clears the flag, for the same reason as the CA block.
                queryStringUS += " ) ";
                usCrop = false;
            }

            // Same crop clause for EU, using its own list and the table from GetHashtableEU.
            if (ckListCropsEU.CheckedItems.Count > 0)
            {
                cropHash = GetHashtableEU();
     
                queryStringEU += " ( ";
                for (int ii = 0; ii < ckListCropsEU.CheckedItems.Count; ii++)
                {
                    if (euCrop)
                    {
                                            
                        string tempCrop = (string)cropHash[ckListCropsEU.CheckedItems[ii]]; //From the hashtable get the crop id corresponding of the Combox value selected
                        queryStringEU += " OR " + tempCrop + " > 0";
                    }
                    else
                    {
                        string tempCrop = (string)cropHash[ckListCropsEU.CheckedItems[ii]]; //From the hashtable get the crop id corresponding of the Combox value selected
                        queryStringEU += tempCrop + " > 0";                        
                        euCrop = true;
                    }
                }
                // Closes the EU group and clears the flag, for the same reason as the CA block.
                queryStringEU += " ) ";
                euCrop = false;
            }
     
            
            // Sets the flags again: a region whose crop list had checked items now holds a crop
            // group, so the taxon or later clauses must join it with AND.
            if (ckListCropsCA.CheckedItems.Count > 0)
            {
                caCrop = true;
            }

            if (ckListCropsUS.CheckedItems.Count > 0)
            {
                usCrop = true;
            }

            if (ckListCropsEU.CheckedItems.Count > 0)
            {
                euCrop = true;
            }
            
            // One taxon list serves all three regions, so the same OR group of HWSDTaxon equality
            // tests is appended to all three strings.
            if (checkedListBoxTaxon.CheckedItems.Count > 0)
            {
                if (caCrop == true)
                {
                    queryStringCA += " AND ";
                }
                // The parenthesis opens even when no AND was added. In that case the string was
                // empty and now begins with " ( ".
                queryStringCA += " ( ";
  
                if (usCrop == true)
                {
                    queryStringUS += " AND ";
                }
                queryStringUS += " ( ";
  
                if (euCrop == true)
                {
                    queryStringEU += " AND ";
                }
                queryStringEU += " ( ";
                
                for (int ii = 0; ii < checkedListBoxTaxon.CheckedItems.Count; ii++)
                {
                    // The first checked taxon is written bare; every later one is prefixed with "
                    // OR ".
                    if (ii > 0)
                    {
                        // Single quotes in the item text are doubled to escape them inside the SQL
                        // literal, so an item O'x becomes 'O''x'.
                        string tempTaxon = ((string)checkedListBoxTaxon.CheckedItems[ii]).Replace("'", "''"); 
                        queryStringCA += " OR HWSDTaxon = '" + tempTaxon + "'";
                        queryStringUS += " OR HWSDTaxon = '" + tempTaxon + "'";
                        queryStringEU += " OR HWSDTaxon = '" + tempTaxon + "'";
                    }
                    else
                    {
                        string tempTaxon = ((string)checkedListBoxTaxon.CheckedItems[ii]).Replace("'", "''");
                        queryStringCA += "HWSDTaxon = '" + tempTaxon + "'";
                        queryStringUS += "HWSDTaxon = '" + tempTaxon + "'";
                        queryStringEU += "HWSDTaxon = '" + tempTaxon + "'";
                        // After the first taxon, every region holds a clause, so all three flags
                        // become true whatever the crop lists held.
                        caCrop = true;
                        usCrop = true;
                        euCrop = true;
                    }
                   
                }
                // Closes the taxon group in all three strings. With taxa t1 and t2 and no crops,
                // each string is " ( HWSDTaxon = 't1' OR HWSDTaxon = 't2' ) ".
                queryStringCA += " ) ";
                queryStringUS += " ) ";
                queryStringEU += " ) ";
            }
            

            // The seven texture blocks each test one exact combination of the three checkboxes, so
            // at most one of them runs. With none checked, no texture clause is added and texture
            // places no limit.
            if (ckboxUseCoarseTexture.Checked & !ckboxUseMediumTexture.Checked & !ckboxUseFineTexture.Checked)
            {
                if (caCrop)
                {
                    queryStringCA += " AND TEXTUREGROUP = 'COARSE'";
                }
                else
                {
                    // Assigning instead of appending is equivalent here: a false flag means no
                    // earlier clause was written, so the string is still empty.
                    queryStringCA = "TEXTUREGROUP = 'COARSE'";
                    caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS += " AND TEXTUREGROUP = 'COARSE'";
                }
                else
                {
                    queryStringUS = "TEXTUREGROUP = 'COARSE'";
                    usCrop = true;
                }

                if (euCrop)
                {
                    queryStringEU += " AND TEXTUREGROUP = 'COARSE'";
                }
                else
                {
                    queryStringEU = "TEXTUREGROUP = 'COARSE'";
                    euCrop = true;
                }
            }
            // Only Medium is checked.
            if (ckboxUseMediumTexture.Checked & !ckboxUseCoarseTexture.Checked & !ckboxUseFineTexture.Checked)
            {
                if (caCrop)
                {
                    queryStringCA += " AND TEXTUREGROUP = 'MEDIUM'";
                }
                else
                {
                    queryStringCA = "TEXTUREGROUP = 'MEDIUM'";
                    caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS += " AND TEXTUREGROUP = 'MEDIUM'";
                }
                else
                {
                    queryStringUS = "TEXTUREGROUP = 'MEDIUM'";
                    usCrop = true;
                }

                if (euCrop)
                {
                    queryStringEU += " AND TEXTUREGROUP = 'MEDIUM'";
                }
                else
                {
                    queryStringEU = "TEXTUREGROUP = 'MEDIUM'";
                    euCrop = true;
                }
            }
            // Only Fine is checked.
            if (ckboxUseFineTexture.Checked & !ckboxUseCoarseTexture.Checked & !ckboxUseMediumTexture.Checked)
            {
                if (caCrop)
                {
                    queryStringCA += " AND TEXTUREGROUP = 'FINE'";
                }
                else
                {
                    queryStringCA = "TEXTUREGROUP = 'FINE'";
                   caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS += " AND TEXTUREGROUP = 'FINE'";
                }
                else
                {
                    queryStringUS = "TEXTUREGROUP = 'FINE'";
                    usCrop = true;
                }

                if (euCrop)
                {
                    queryStringEU += " AND TEXTUREGROUP = 'FINE'";
                }
                else
                {
                    queryStringEU = "TEXTUREGROUP = 'FINE'";
                    euCrop = true;
                }
            }

            // Two groups are checked. The pair is wrapped in parentheses so the OR stays inside
            // the AND chain; without them, "A AND B OR C" would read as "(A AND B) OR C".
            if (ckboxUseCoarseTexture.Checked & ckboxUseMediumTexture.Checked & !ckboxUseFineTexture.Checked)
            {
                if (caCrop)
                {
                    queryStringCA += " AND ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ";
                }
                else
                {
                    queryStringCA = " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ";
                    caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS += " AND ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ";
                }
                else
                {
                    queryStringUS = " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ";
                    usCrop = true;
                }

                if (euCrop)
                {
                    queryStringEU += " AND ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ";
               }
                else
                {
                    queryStringEU = " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'MEDIUM') ";
                    euCrop = true;
                }
            }
            // Coarse and Fine are checked, but not Medium.
            if (ckboxUseCoarseTexture.Checked & !ckboxUseMediumTexture.Checked & ckboxUseFineTexture.Checked)
            {
                if (caCrop)
                {
                    queryStringCA += " AND ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    queryStringCA = " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ";
                    caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS += " AND ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    queryStringUS = " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ";
                    usCrop = true;
                }


                if (euCrop)
                {
                    queryStringEU += " AND ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    queryStringEU = " ( TEXTUREGROUP = 'COARSE' OR  TEXTUREGROUP = 'FINE') ";
                    euCrop = true;
                }
            }
            // Medium and Fine are checked, but not Coarse.
            if (!ckboxUseCoarseTexture.Checked & ckboxUseFineTexture.Checked & ckboxUseMediumTexture.Checked)
            {
                if (caCrop)
                {
                    queryStringCA += " AND ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    queryStringCA = " ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ";
                    caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS += " AND ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    queryStringUS = " ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ";
                    usCrop = true;
                }

                if (euCrop)
                {
                    queryStringEU += " AND ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    queryStringEU = " ( TEXTUREGROUP = 'MEDIUM' OR  TEXTUREGROUP = 'FINE') ";
                    euCrop = true;
                }
            }
            // All three groups are checked, giving an OR over all three texture values.
            if (ckboxUseFineTexture.Checked & ckboxUseCoarseTexture.Checked & ckboxUseMediumTexture.Checked)
            {
                if (caCrop)
                {
                    queryStringCA += " AND ( TEXTUREGROUP = 'COARSE' OR TEXTUREGROUP = 'MEDIUM' OR TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    queryStringCA = " ( TEXTUREGROUP = 'COARSE' OR TEXTUREGROUP = 'MEDIUM' OR TEXTUREGROUP = 'FINE') ";
                    caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS += " AND ( TEXTUREGROUP = 'COARSE' OR TEXTUREGROUP = 'MEDIUM' OR TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    queryStringUS = " ( TEXTUREGROUP = 'COARSE' OR TEXTUREGROUP = 'MEDIUM' OR TEXTUREGROUP = 'FINE') ";
                    usCrop = true;
                }

                if (euCrop)
                {
                    queryStringEU += " AND ( TEXTUREGROUP = 'COARSE' OR TEXTUREGROUP = 'MEDIUM' OR TEXTUREGROUP = 'FINE') ";
                }
                else
                {
                    queryStringEU = " ( TEXTUREGROUP = 'COARSE' OR TEXTUREGROUP = 'MEDIUM' OR TEXTUREGROUP = 'FINE') ";
                    euCrop = true;
                }
            }
            
            // Lower-bound filters: each ticked checkbox adds "COLUMN >= value" to all three
            // regions, with the value taken from its text box through ToSqlNumber.
            if (ckboxUseTopSoilOC.Checked)
            {
                if (caCrop)
                {
                    // For example, if the string was " ( c1 > 0 ) " and the box holds "1.2", it
                    // becomes " ( c1 > 0 )  AND T_OC >= 1.2".
                    queryStringCA = queryStringCA + " AND T_OC >= " + ToSqlNumber(TopsoilOC.Text);
                }
                else
                {
                    // No earlier clause exists for this region, so the string starts with the bare
                    // comparison and the flag is set so later clauses get an AND.
                    queryStringCA = "T_OC >= " + ToSqlNumber(TopsoilOC.Text);
                    caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS = queryStringUS + " AND T_OC >= " + ToSqlNumber(TopsoilOC.Text);
                }
                else
                {
                    queryStringUS = "T_OC >= " + ToSqlNumber(TopsoilOC.Text);
                    usCrop = true;
                }


                if (euCrop)
                {
                    queryStringEU = queryStringEU + " AND T_OC >= " + ToSqlNumber(TopsoilOC.Text);
                }
                else
                {
                    queryStringEU = "T_OC >= " + ToSqlNumber(TopsoilOC.Text);
                    euCrop = true;
                }
            }

            // Subsoil organic carbon lower bound, read from SubsoilOC.
            if (ckboxUseSubsoilOC.Checked)
            {
                if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND S_OC >= " + ToSqlNumber(SubsoilOC.Text);
                }
                else
                {
                    queryStringCA = "S_OC >= " + ToSqlNumber(SubsoilOC.Text);
                    caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS = queryStringUS + " AND S_OC >= " + ToSqlNumber(SubsoilOC.Text);
                }
                else
                {
                    queryStringUS = "S_OC >= " + ToSqlNumber(SubsoilOC.Text);
                    usCrop = true;
                }


                if (euCrop)
                {
                    queryStringEU = queryStringEU + " AND S_OC >= " + ToSqlNumber(SubsoilOC.Text);
                }
                else
                {
                    queryStringEU = "S_OC >= " + ToSqlNumber(SubsoilOC.Text);
                    euCrop = true;
                }
            }

            // Topsoil pH lower bound on T_PH_H2O, read from TopsoilPH.
            if (ckboxUseTopsoilPH.Checked)
            {
                if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND T_PH_H2O >= " + ToSqlNumber(TopsoilPH.Text);
                }
                else
                {
                    queryStringCA = "T_PH_H2O >= " + ToSqlNumber(TopsoilPH.Text);
                    caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS = queryStringUS + " AND T_PH_H2O >= " + ToSqlNumber(TopsoilPH.Text);
                }
                else
                {
                    queryStringUS = "T_PH_H2O >= " + ToSqlNumber(TopsoilPH.Text);
                    usCrop = true;
                }
               
                if (euCrop)
                {
                    queryStringEU = queryStringEU + " AND T_PH_H2O >= " + ToSqlNumber(TopsoilPH.Text);
                }
                else
                {
                    queryStringEU = "T_PH_H2O >= " + ToSqlNumber(TopsoilPH.Text);
                    euCrop = true;
                }
            }

            // Subsoil pH lower bound on S_PH_H2O, read from SubsoilPH.
            if (ckboxUseSubsoilPH.Checked)
            {
                if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND S_PH_H2O >= " + ToSqlNumber(SubsoilPH.Text);
                }
                else
                {
                    queryStringCA = "S_PH_H2O >= " + ToSqlNumber(SubsoilPH.Text);
                    caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS = queryStringUS + " AND S_PH_H2O >= " + ToSqlNumber(SubsoilPH.Text);
                }
                else
                {
                    queryStringUS = "S_PH_H2O >= " + ToSqlNumber(SubsoilPH.Text);
                    usCrop = true;
                }
               
                if (euCrop)
                {
                    queryStringEU = queryStringEU + " AND S_PH_H2O >= " + ToSqlNumber(SubsoilPH.Text);
                }
                else
                {
                    queryStringEU = "S_PH_H2O >= " + ToSqlNumber(SubsoilPH.Text);
                    euCrop = true;
                }
            }

            // Temperature

            if (ckboxUseTemp.Checked)
            {
                // Mean annual temperature lower bound, read from TempBox.
                if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND MEANANNTEMP >= " + ToSqlNumber(TempBox.Text);
                }
                else
                {
                    queryStringCA = "MEANANNTEMP >= " + ToSqlNumber(TempBox.Text);
                    caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS = queryStringUS + " AND MEANANNTEMP >= " + ToSqlNumber(TempBox.Text);
                }
                else
                {
                    queryStringUS = "MEANANNTEMP >= " + ToSqlNumber(TempBox.Text);
                    usCrop = true;
                }


                if (euCrop)
                {
                    queryStringEU = queryStringEU + " AND MEANANNTEMP >= " + ToSqlNumber(TempBox.Text);
                }
                else
                {
                    queryStringEU = "MEANANNTEMP >= " + ToSqlNumber(TempBox.Text);
                    euCrop = true;
                }
            }

            // Precip
            if (ckboxUsePrecip.Checked)
            {
                // Mean annual precipitation lower bound, read from Precip.
                if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND MEANANNPREC >= " + ToSqlNumber(Precip.Text);
                }
                else
                {
                    queryStringCA = "MEANANNPREC >= " + ToSqlNumber(Precip.Text);
                    caCrop = true;
                }

                if (usCrop)
                {
                    queryStringUS = queryStringUS + " AND MEANANNPREC >= " + ToSqlNumber(Precip.Text);
                }
                else
                {
                    queryStringUS = "MEANANNPREC >= " + ToSqlNumber(Precip.Text);
                    usCrop = true;
                }

                if (euCrop)
                {
                    queryStringEU = queryStringEU + " AND MEANANNPREC >= " + ToSqlNumber(Precip.Text);
                }
                else
                {
                    queryStringEU = "MEANANNPREC >= " + ToSqlNumber(Precip.Text);
                    euCrop = true;
                }
            }
			
			// CEC
            if (ckboxUseCEC.Checked)
            {
                // Lower bound on T_CEC_CLAY, read from the CEC box.
                if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND T_CEC_CLAY >= " + ToSqlNumber(CEC.Text);
                }
                else
                {
                    queryStringCA = "T_CEC_CLAY >= " + ToSqlNumber(CEC.Text);
                    caCrop = true;

                }

                if (usCrop)
                {
                    queryStringUS = queryStringUS + " AND T_CEC_CLAY >= " + ToSqlNumber(CEC.Text);
                }
                else
                {
                    queryStringUS = "T_CEC_CLAY >= " + ToSqlNumber(CEC.Text);
                    usCrop = true;
                }

                if (euCrop)
                {
                    queryStringEU = queryStringEU + " AND T_CEC_CLAY >= " + ToSqlNumber(CEC.Text);
                }
                else
                {
                    queryStringEU = "T_CEC_CLAY >= " + ToSqlNumber(CEC.Text);
                    euCrop = true;
                }
            }

            //CEC Soil
            if (ckboxUseCECSoil.Checked)
            {
                // Lower bound on T_CEC_SOIL, read from CECSoil.
                if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND T_CEC_SOIL >= " + ToSqlNumber(CECSoil.Text);
                }
                else
                {
                    queryStringCA = "T_CEC_SOIL >= " + ToSqlNumber(CECSoil.Text);
                    caCrop = true;
                }
                
                if (usCrop)
                {
                    queryStringUS = queryStringUS + " AND T_CEC_SOIL >= " + ToSqlNumber(CECSoil.Text);
                }
                else
                {
                    queryStringUS = "T_CEC_SOIL >= " + ToSqlNumber(CECSoil.Text);
                    usCrop = true;
                }
               
                if (euCrop)
                {
                    queryStringEU = queryStringEU + " AND T_CEC_SOIL >= " + ToSqlNumber(CECSoil.Text);
                }
                else
                {
                    queryStringEU = "T_CEC_SOIL >= " + ToSqlNumber(CECSoil.Text);
                    euCrop = true;
                }
            }

            //Bulk density
            if (ckboxUseBD.Checked)
            {
                // Bulk density lower bound on S_REF_BULK_DENSITY, read from BD.
                if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND S_REF_BULK_DENSITY >= " + ToSqlNumber(BD.Text);
                }
                else
                {
                    queryStringCA = "S_REF_BULK_DENSITY >= " + ToSqlNumber(BD.Text);
                    caCrop = true;                
                }

                if (usCrop)
                {
                    queryStringUS = queryStringUS + " AND S_REF_BULK_DENSITY >= " + ToSqlNumber(BD.Text);
                }
                else
                {
                    queryStringUS = "S_REF_BULK_DENSITY >= " + ToSqlNumber(BD.Text);
                    usCrop = true;
                }

                if (euCrop)
                {
                    queryStringEU = queryStringEU + " AND S_REF_BULK_DENSITY >= " + ToSqlNumber(BD.Text);
                }
                else
                {
                    queryStringEU = "S_REF_BULK_DENSITY >= " + ToSqlNumber(BD.Text);
                    euCrop = true;
                }
            }

//Less than options..........................................................................                
            if (ckboxUseTopsoilOCLT.Checked)
            {
                   // Upper-bound filters use a strict "<". Combined with a ticked lower bound,
                   // this gives a half-open range: T_OC >= 1 with T_OC < 3 keeps 1 but drops 3.
                   if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND T_OC < " + ToSqlNumber(TopsoilOCLT.Text);
                    }
                    else
                    {
                        queryStringCA = "T_OC < " + ToSqlNumber(TopsoilOCLT.Text);
                        caCrop = true;
                    }

                    if (usCrop)
                    {
                        queryStringUS = queryStringUS + " AND T_OC < " + ToSqlNumber(TopsoilOCLT.Text);
                    }
                    else
                    {
                        queryStringUS = "T_OC < " + ToSqlNumber(TopsoilOCLT.Text);
                        usCrop = true;
                    }

                    if (euCrop)
                    {
                        queryStringEU = queryStringEU + " AND T_OC < " + ToSqlNumber(TopsoilOCLT.Text);
                    }
                    else
                    {
                        queryStringEU = "T_OC < " + ToSqlNumber(TopsoilOCLT.Text);
                        euCrop = true;
                    }
            }

            // Subsoil organic carbon upper bound, read from SubsoilOCLT.
            if (ckboxUseSubsoilOCLT.Checked)
            {
                   if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND S_OC < " + ToSqlNumber(SubsoilOCLT.Text);
                    }
                    else
                    {
                        queryStringCA = "S_OC < " + ToSqlNumber(SubsoilOCLT.Text);
                        caCrop = true;
                    }

                    if (usCrop)
                    {
                        queryStringUS = queryStringUS + " AND S_OC < " + ToSqlNumber(SubsoilOCLT.Text);
                    }
                    else
                    {
                        queryStringUS = "S_OC < " + ToSqlNumber(SubsoilOCLT.Text);
                        usCrop = true;
                    }

                    if (euCrop)
                    {
                        queryStringEU = queryStringEU + " AND S_OC < " + ToSqlNumber(SubsoilOCLT.Text);
                    }
                    else
                    {
                        queryStringEU = "S_OC < " + ToSqlNumber(SubsoilOCLT.Text);
                        euCrop = true;
                    }
            }

            // Topsoil pH upper bound, read from TopsoilPHLT.
            if (ckboxUseTopsoilPHLT.Checked)
            {
                   if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND T_PH_H2O < " + ToSqlNumber(TopsoilPHLT.Text);
                    }
                    else
                    {
                        queryStringCA = "T_PH_H2O < " + ToSqlNumber(TopsoilPHLT.Text);
                        caCrop = true;
                    }

                    if (usCrop)
                    {
                        queryStringUS = queryStringUS + " AND T_PH_H2O < " + ToSqlNumber(TopsoilPHLT.Text);
                    }
                    else
                    {
                        queryStringUS = "T_PH_H2O < " + ToSqlNumber(TopsoilPHLT.Text);
                        usCrop = true;
                    }
                    if (euCrop)
                    {
                        queryStringEU = queryStringEU + " AND T_PH_H2O < " + ToSqlNumber(TopsoilPHLT.Text);
                    }
                    else
                    {
                         queryStringEU = "T_PH_H2O < " + ToSqlNumber(TopsoilPHLT.Text);
                         euCrop = true;

                    }
            }

            // Subsoil pH upper bound, read from SubsoilPHLT.
            if (ckboxUseSubsoilPHLT.Checked)
            {
                   if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND S_PH_H2O < " + ToSqlNumber(SubsoilPHLT.Text);
                    }
                    else
                    {
                        queryStringCA = "S_PH_H2O < " + ToSqlNumber(SubsoilPHLT.Text);
                        caCrop = true;
                    }

                    if (usCrop)
                    {
                        queryStringUS = queryStringUS + " AND S_PH_H2O < " + ToSqlNumber(SubsoilPHLT.Text);
                    }
                    else
                    {
                        queryStringUS = "S_PH_H2O < " + ToSqlNumber(SubsoilPHLT.Text);
                        usCrop = true;
                    }

                    if (euCrop)
                    {
                        queryStringEU = queryStringEU + " AND S_PH_H2O < " + ToSqlNumber(SubsoilPHLT.Text);
                    }
                    else
                    {
                        queryStringEU = "S_PH_H2O < " + ToSqlNumber(SubsoilPHLT.Text);
                        euCrop = true;
                    }
                    
            }

            // Temperature

            if (ckboxUseTempLT.Checked)
            {
                   // Mean annual temperature upper bound, read from TempLT.
                   if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND MEANANNTEMP < " + ToSqlNumber(TempLT.Text);
                    }
                    else
                    {
                        queryStringCA = "MEANANNTEMP < " + ToSqlNumber(TempLT.Text);
                        caCrop = true;
                    }

                    if (usCrop)
                    {
                        queryStringUS = queryStringUS + " AND MEANANNTEMP < " + ToSqlNumber(TempLT.Text);
                    }
                    else
                    {
                        queryStringUS = "MEANANNTEMP < " + ToSqlNumber(TempLT.Text);
                        usCrop = true;
                    }

                    if (euCrop)
                    {
                        queryStringEU = queryStringEU + " AND MEANANNTEMP < " + ToSqlNumber(TempLT.Text);
                    }
                    else
                    {
                        queryStringEU = "MEANANNTEMP < " + ToSqlNumber(TempLT.Text);
                        euCrop = true;
                    }
            }


            // Precip
            if (ckboxUsePrecipLT.Checked)
            {
                   // Mean annual precipitation upper bound, read from PrecipLT.
                   if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND MEANANNPREC < " + ToSqlNumber(PrecipLT.Text);
                    }
                    else
                    {
                        queryStringCA = "MEANANNPREC < " + ToSqlNumber(PrecipLT.Text);
                        caCrop = true;
                    }

                    if (usCrop)
                    {
                        queryStringUS = queryStringUS + " AND MEANANNPREC < " + ToSqlNumber(PrecipLT.Text);
                    }
                    else
                    {
                        queryStringUS = "MEANANNPREC < " + ToSqlNumber(PrecipLT.Text);
                        usCrop = true;
                    }

                    if (euCrop)
                    {
                        queryStringEU = queryStringEU + " AND MEANANNPREC < " + ToSqlNumber(PrecipLT.Text);
                    }
                    else
                    {
                         queryStringEU = "MEANANNPREC < " + ToSqlNumber(PrecipLT.Text);
                        euCrop = true;
                    }
            }
			
			// CEC
            if (ckboxUseCECLT.Checked)
            {
                // T_CEC_CLAY upper bound, read from CECLT.
                if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND T_CEC_CLAY < " + ToSqlNumber(CECLT.Text);
                }
                else
                {
                    queryStringCA = "T_CEC_CLAY < " + ToSqlNumber(CECLT.Text);
                    caCrop = true;

                }

                if (usCrop)
                {
                    queryStringUS = queryStringUS + " AND T_CEC_CLAY < " + ToSqlNumber(CECLT.Text);
                }
                else
                {
                    queryStringUS = "T_CEC_CLAY < " + ToSqlNumber(CECLT.Text);
                    usCrop = true;
                }

                if (euCrop)
                {
                    queryStringEU = queryStringEU + " AND T_CEC_CLAY < " + ToSqlNumber(CECLT.Text);
                }
                else
                {
                    queryStringEU = "T_CEC_CLAY < " + ToSqlNumber(CECLT.Text);
                    euCrop = true;
                }
            }

            //CEC Soil
            if (ckboxUseCECSoilLT.Checked)
            {
                // T_CEC_SOIL upper bound, read from CECSoilLT.
                if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND T_CEC_SOIL < " + ToSqlNumber(CECSoilLT.Text);
                }
                else
                {
                    queryStringCA = "T_CEC_SOIL < " + ToSqlNumber(CECSoilLT.Text);
                    caCrop = true;
                }
                
                if (usCrop)
                {
                    queryStringUS = queryStringUS + " AND T_CEC_SOIL < " + ToSqlNumber(CECSoilLT.Text);
                }
                else
                {
                    queryStringUS = "T_CEC_SOIL < " + ToSqlNumber(CECSoilLT.Text);
                    usCrop = true;
                }

                if (euCrop)
                {
                    queryStringEU = queryStringEU + " AND T_CEC_SOIL < " + ToSqlNumber(CECSoilLT.Text);
                }
                else
                {
                    queryStringEU = "T_CEC_SOIL < " + ToSqlNumber(CECSoilLT.Text);
                    euCrop = true;
                }
            }

            //Bulk density
            if (ckboxUseBDLT.Checked)
            {
                // Bulk density upper bound, read from BDLT.
                if (caCrop)
                {
                    queryStringCA = queryStringCA + " AND S_REF_BULK_DENSITY < " + ToSqlNumber(BDLT.Text);
                }
                else
                {
                    queryStringCA = "S_REF_BULK_DENSITY < " + ToSqlNumber(BDLT.Text);
                    caCrop = true;                
                }

                if (usCrop)
                {
                    queryStringUS = queryStringUS + " AND S_REF_BULK_DENSITY < " + ToSqlNumber(BDLT.Text);
                }
                else
                {
                    queryStringUS = "S_REF_BULK_DENSITY < " + ToSqlNumber(BDLT.Text);
                    usCrop = true;
                }

                if (euCrop)
                {
                    queryStringEU = queryStringEU + " AND S_REF_BULK_DENSITY < " + ToSqlNumber(BDLT.Text);
                }
                else
                {
                    queryStringEU = "S_REF_BULK_DENSITY < " + ToSqlNumber(BDLT.Text);
                    euCrop = true;
                }

            }
            //....................................................................................


            // Slope
            if (SlopeClass1.Checked || SlopeClass2.Checked || SlopeClass3.Checked || SlopeClass4.Checked || 
                SlopeClass5.Checked)
            {
                // Slope clause: any ticked slope class adds one parenthesised OR group of
                // "SlopeClsN = 1" tests. Regions that already hold a clause get an AND first.
                if (caCrop)
                {
                    queryStringCA += " AND ";
                }
                if (usCrop)
                {
                    queryStringUS += " AND ";
                }
                if (euCrop)
                {
                    queryStringEU += " AND ";
                }

                // The group opens in all three strings. Every region is sure to get a slope test,
                // because the outer condition guarantees that at least one class is ticked.
                queryStringCA += "( ";
                queryStringUS += "( ";
                queryStringEU += "( ";

                // Classes 1 to 4 each append their test followed by " OR ", which leaves a
                // dangling " OR " for the trim below.
                if (SlopeClass1.Checked)
                {
                    queryStringCA += "SlopeCls1 = 1 OR ";
                    caCrop = true;
                    queryStringUS += "SlopeCls1 = 1 OR ";
                    usCrop = true;
                    queryStringEU += "SlopeCls1 = 1 OR ";
                    euCrop = true;
                }

                if (SlopeClass2.Checked)
                {
                    queryStringCA += "SlopeCls2 = 1 OR ";
                    caCrop = true;
                    queryStringUS += "SlopeCls2 = 1 OR ";
                    usCrop = true;
                    queryStringEU += "SlopeCls2 = 1 OR ";
                    euCrop = true;
                }

                if (SlopeClass3.Checked)
                {
                    queryStringCA += "SlopeCls3 = 1 OR ";
                    caCrop = true;
                    queryStringUS += "SlopeCls3 = 1 OR ";
                    usCrop = true;
                    queryStringEU += "SlopeCls3 = 1 OR ";
                    euCrop = true;
                }

                if (SlopeClass4.Checked)
                {
                    queryStringCA += "SlopeCls4 = 1 OR ";
                    caCrop = true;
                    queryStringUS += "SlopeCls4 = 1 OR ";
                    usCrop = true;
                    queryStringEU += "SlopeCls4 = 1 OR ";
                    euCrop = true;
                }

                if (SlopeClass5.Checked)
                {
                    // Class 5 is the last possible term, so it appends no trailing " OR ".
                    queryStringCA += "SlopeCls5 = 1";
                    caCrop = true;
                    queryStringUS += "SlopeCls5 = 1";
                    usCrop = true;
                    queryStringEU += "SlopeCls5 = 1";
                    euCrop = true;
                }

                // Removes the four characters of a dangling " OR ". With classes 2 and 4 ticked,
                // "( SlopeCls2 = 1 OR SlopeCls4 = 1 OR " is cut to "( SlopeCls2 = 1 OR SlopeCls4 =
                // 1". With class 5 ticked, nothing is removed.
                if (queryStringCA.EndsWith(" OR "))
                {
                    queryStringCA = queryStringCA.Remove((queryStringCA.Length - 4), 4);
                }

                if (queryStringUS.EndsWith(" OR "))
                {
                    queryStringUS = queryStringUS.Remove((queryStringUS.Length - 4), 4);
                }

                if (queryStringEU.EndsWith(" OR "))
                {
                    queryStringEU = queryStringEU.Remove((queryStringEU.Length - 4), 4);
                }
                
                // Closes the slope group, e.g. "( SlopeCls2 = 1 OR SlopeCls4 = 1) ".
                queryStringCA += ") ";
                queryStringUS += ") ";
                queryStringEU += ") ";
            }

            // The finished clauses are shown to the user, and the tests below read them back from
            // these text boxes.
            textBoxSQLCA.Text = queryStringCA;
            textBoxSQLUS.Text = queryStringUS;
            textBoxSQLEU.Text = queryStringEU;

            // A region with no filters has an empty string, so its query checkbox is cleared. The
            // region is then skipped below and its layer stays hidden rather than being given an
            // empty definition expression.
            if (textBoxSQLCA.Text == "" && checkBoxQueryCanada.Checked == true)
	        {
	            checkBoxQueryCanada.Checked = false;
	        }

            if (textBoxSQLUS.Text == "" && checkBoxQueryUSA.Checked == true)
	        {
	            checkBoxQueryUSA.Checked = false;
	        }

            if (textBoxSQLEU.Text == "" && checkBoxQueryEU.Checked == true)
	        {
	            checkBoxQueryEU.Checked = false;
	        }

            
            // Find the current view
            IActiveView activeView = mxDoc.ActiveView;

            // Turn off the origional 30 cm crop layer
            SoilClimateCropsCALayer.Visible = false;
            // All soil climate crop layers are hidden first, so only the regions queried below end
            // up visible.
            SoilClimateCropsUSLayer.Visible = false;
            SoilClimateCropsEULayer.Visible = false;

            // Turn off the current optimal crop maps
            CropCanLayer.Visible = false;
            // The crop map layers are hidden too, so they do not draw over the query results.
            CropUSLayer.Visible = false;
            CropEULayer.Visible = false;


            // Run the SQL as a query
            IFeatureLayerDefinition2 featLayerDef;

            // Set the feature definition for the soil climate crop layers
            if (checkBoxQueryCanada.Checked == true)
            {
                // The layer is cast to IFeatureLayerDefinition2 so its definition expression can
                // be set. Only features matching queryStringCA are then drawn, and a region left
                // unchecked keeps whatever expression it had before.
                featLayerDef = (IFeatureLayerDefinition2)SoilClimateCropsCALayer;
                featLayerDef.DefinitionExpression = queryStringCA;

                SoilClimateCropsCALayer.Visible = true;
                // The view zooms to this layer's area of interest. With several regions checked,
                // the later assignments below replace this one.
                activeView.Extent = SoilClimateCropsCALayer.AreaOfInterest;
            }

            if (checkBoxQueryUSA.Checked == true)
            {
                // The US layer gets queryStringUS as its definition expression.
                featLayerDef = (IFeatureLayerDefinition2)SoilClimateCropsUSLayer;
                featLayerDef.DefinitionExpression = queryStringUS;

                SoilClimateCropsUSLayer.Visible = true;
                // If EU is not checked, this US extent stands unless the multi-region rules below
                // replace it.
                activeView.Extent = SoilClimateCropsUSLayer.AreaOfInterest;
            }

            if (checkBoxQueryEU.Checked == true)
            {
                // The EU layer gets queryStringEU as its definition expression.
                featLayerDef = (IFeatureLayerDefinition2)SoilClimateCropsEULayer;
                featLayerDef.DefinitionExpression = queryStringEU;

                SoilClimateCropsEULayer.Visible = true;
                activeView.Extent = SoilClimateCropsEULayer.AreaOfInterest;
            }


            // With both CA and US checked, the view takes the CA layer's area of interest. The
            // non-short-circuit & evaluates both Checked properties.
            if (checkBoxQueryCanada.Checked == true & checkBoxQueryUSA.Checked == true)
            {
                activeView.Extent = SoilClimateCropsCALayer.AreaOfInterest;
            }

            // Two or more regions take the extent of both continents; one region keeps its own.
            if ((checkBoxQueryCanada.Checked == true & checkBoxQueryUSA.Checked == true) | ((checkBoxQueryCanada.Checked == true | checkBoxQueryUSA.Checked == true) & checkBoxQueryEU.Checked == true))
            {
                // The EcoSimilarityLayer's area of interest serves as the combined extent, and it
                // is set after every single-region extent so that it wins.
                activeView.Extent = EcoSimilarityLayer.AreaOfInterest;
            }
            
            // Redraws the view so the new definition expressions, visibility and extent take
            // effect.
            activeView.Refresh();            
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {
           
        }

        private void ckListCrops_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Keeps the TopsoilOC box enabled exactly while its checkbox is ticked. ApplyQuery_Click
        /// reads the box only when the checkbox is ticked.
        /// </summary>
        private void ckboxUseTopSoilOC_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseTopSoilOC.Checked == false)
            {
                TopsoilOC.Enabled = false;
                // The return skips nothing, since the else branch is the only other path.
                return;
            }
            else
            {
                TopsoilOC.Enabled = true;
            }
             
        }

        /// <summary>
        /// SubsoilOC is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseSubsoilOC_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseSubsoilOC.Checked == false)
            {
                SubsoilOC.Enabled = false;
                return;
            }
            else
            {
                SubsoilOC.Enabled = true;
            }
           
        }

        /// <summary>
        /// TopsoilPH is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseTopsoilPH_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseTopsoilPH.Checked == false)
            {
                TopsoilPH.Enabled = false;
                return;
            }
            else
            {
                TopsoilPH.Enabled = true;
            }
            
        }

        /// <summary>
        /// SubsoilPH is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseSubsoilPH_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseSubsoilPH.Checked == false)
            {
                SubsoilPH.Enabled = false;
                return;
            }
            else
            {
                SubsoilPH.Enabled = true;
            }
            
        }

        /// <summary>
        /// TempBox is enabled exactly while the temperature checkbox is ticked.
        /// </summary>
        private void ckboxUseTemp_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseTemp.Checked == false)
            {
                TempBox.Enabled = false;
                return;
            }
            else
            {
                TempBox.Enabled = true;
            }
            
        }

        /// <summary>
        /// Precip is enabled exactly while the precipitation checkbox is ticked.
        /// </summary>
        private void ckboxUsePrecip_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUsePrecip.Checked == false)
            {
                Precip.Enabled = false;
                return;
            }
            else
            {
                Precip.Enabled = true;
            }
            
        }

        /// <summary>
        /// Uses the chk prefix in its name but reads ckboxUseTopsoilOCLT, enabling TopsoilOCLT
        /// while that box is ticked.
        /// </summary>
        private void chkboxUseTopsoilOCLT_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseTopsoilOCLT.Checked == false)
            {
                TopsoilOCLT.Enabled = false;
                return;
            }
            else
            {
                TopsoilOCLT.Enabled = true;
            }
        }

        /// <summary>
        /// SubsoilOCLT is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseSubsoilOCLT_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseSubsoilOCLT.Checked == false)
            {
                SubsoilOCLT.Enabled = false;
                return;
            }
            else
            {
                SubsoilOCLT.Enabled = true;
            }
        }
        
        /// <summary>
        /// TopsoilPHLT is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseTopsoilPHLT_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseTopsoilPHLT.Checked == false)
            {
                TopsoilPHLT.Enabled = false;
                return;
            }
            else
            {
                TopsoilPHLT.Enabled = true;
            }
        }

        /// <summary>
        /// SubsoilPHLT is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseSubsoilPHLT_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseSubsoilPHLT.Checked == false)
            {
                SubsoilPHLT.Enabled = false;
                return;
            }
            else
            {
                SubsoilPHLT.Enabled = true;
            }
        }

        /// <summary>
        /// TempLT is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseTempLT_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseTempLT.Checked == false)
            {
                TempLT.Enabled = false;
                return;
            }
            else
            {
                TempLT.Enabled = true;
            }
           
        }

        /// <summary>
        /// PrecipLT is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUsePrecipLT_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUsePrecipLT.Checked == false)
            {
                PrecipLT.Enabled = false;
                return;
            }
            else
            {
                PrecipLT.Enabled = true;
            }
            
        }

        /// <summary>
        /// CEC is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseCEC_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseCEC.Checked == false)
            {
                CEC.Enabled = false;
                return;
            }
            else
            {
                CEC.Enabled = true;
            }
        }
        
        /// <summary>
        /// CECLT is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseCECLT_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseCECLT.Checked == false)
            {
                CECLT.Enabled = false;
                return;
            }
            else
            {
                CECLT.Enabled = true;
            }
        }

        /// <summary>
        /// CECSoil is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseCECSoil_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseCECSoil.Checked == false)
            {
                CECSoil.Enabled = false;
                return;
            }
            else
            {
                CECSoil.Enabled = true;
            }
        }

        /// <summary>
        /// CECSoilLT is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseCECSoilLT_CheckedChanged(object sender, EventArgs e)
        {
            if (ckboxUseCECSoilLT.Checked == false)
            {
                CECSoilLT.Enabled = false;
                return;
            }
            else
            {
                CECSoilLT.Enabled = true;
            }
        }

        /// <summary>
        /// BD is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseBD_CheckedChanged (object sender, EventArgs e)
        {
            if (ckboxUseBD.Checked == false)
            {
                BD.Enabled = false;
                return;
            }
            else
            {
                BD.Enabled = true;
            }
        }

        /// <summary>
        /// BDLT is enabled exactly while its checkbox is ticked.
        /// </summary>
        private void ckboxUseBDLT_CheckedChanged_1(object sender, EventArgs e)
        {
            if (ckboxUseBDLT.Checked == false)
            {
                BDLT.Enabled = false;
                return;
            }
            else
            {
                BDLT.Enabled = true;
            }
        }

        /// <summary>
        /// Applies the same rule to CECSoil as ckboxUseCECSoil_CheckedChanged. Whichever of the two
        /// is attached to the event gives the same result, and running both leaves the same state.
        /// </summary>
        private void ckboxUseCECSoil_CheckedChanged_1(object sender, EventArgs e)
        {
            if (ckboxUseCECSoil.Checked == false)
            {
                CECSoil.Enabled = false;
                return;
            }
            else
            {
                CECSoil.Enabled = true;
            }
        }

        /// <summary>
        /// Applies the same rule to CECLT as ckboxUseCECLT_CheckedChanged, so either or both being
        /// attached leaves the box in the same state.
        /// </summary>
        private void ckboxUseCECLT_CheckedChanged_1(object sender, EventArgs e)
        {
            if (ckboxUseCECLT.Checked == false)
            {
                CECLT.Enabled = false;
                return;
            }
            else
            {
                CECLT.Enabled = true;
            }
        }

        /// <summary>
        /// Applies the same rule to CECSoilLT as ckboxUseCECSoilLT_CheckedChanged, so either or
        /// both being attached leaves the box in the same state.
        /// </summary>
        private void ckboxUseCECSoilLT_CheckedChanged_1(object sender, EventArgs e)
        {
            if (ckboxUseCECSoilLT.Checked == false)
            {
                CECSoilLT.Enabled = false;
                return;
            }
            else
            {
                CECSoilLT.Enabled = true;
            }
        }

        private void TopsoilOC_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Forwards the click, with the same sender and event arguments, to ShowResults_Click, so
        /// this button behaves exactly like that handler.
        /// </summary>
        private void ShowResultsWOE_Click(object sender, EventArgs e)
        {
            ShowResults_Click(sender, e);
        }
        
    }
}
