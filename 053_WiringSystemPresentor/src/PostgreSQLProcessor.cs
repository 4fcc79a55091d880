/*
 * Writes harness data produced elsewhere in the presenter into two PostgreSQL databases through
 * Npgsql. Sub-list, circuit BOM, similarity, wire master and standard-time rows go to one
 * database, and FMEA revision, usage and sub-list rows go to the other. Each public static method
 * opens its own connection, sends one parameterised command per record and closes the connection,
 * so the methods share no state beyond the two connection strings and can be called in any order.
 * Most rows are written insert-first; when the insert throws, usually because the key already
 * exists, some methods fall back to an UPDATE on the key columns and others skip the row. Per-row
 * failures are swallowed, so a true result means the connection opened and the loops ran, not that
 * every row was written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Npgsql;
using System.Linq.Expressions;
using MongoDB.Driver;
using MongoRepository;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Bom;

namespace WiringSystem.Presentor
{
    /// <summary>
    /// Holds only static methods and constants, so no instance is needed. Each INSERT has a VALUES
    /// clause with no column list, so the placeholder order in each parameterString must match the
    /// table's column order. The order of the AddWithValue calls does not matter because parameters
    /// bind by name.
    /// </summary>
    public class PostgreSQLProcessor
    {
        // Both databases are on this machine's PostgreSQL (in place of two fixed server addresses);
        // projects/WiringSystem.Presentor/PostgreSQLSchema.sql creates them and their tables.
        private const string MimsConnectionString = "Host=127.0.0.1;Username=dba;Password=<password>;Database=MIMS";
        /// <summary>
        /// Used only by postgreSQL_FMEA for its three proc_ tables.
        /// </summary>
        private const string PvqConnectionString = "Host=127.0.0.1;Username=postgres;Password=<password>;Database=yuPVQ";

        /// <summary cat ="Clear Text">
        /// 리버전 별 고유화된 서브리스트와 업로드 일시, 업로드 여부 연관성 있는 쿼리
        /// </summary>
        public static bool postgreSQL_uniqSubList(Dictionary<string, uniqSublist> _uniqSubDataDic, string tblName, bool _mims)
        {
            // When _mims is false nothing is written and success is reported. Otherwise tblName
            // picks both the target table and the placeholder list ("sublist", "sublistmatrix" or
            // "subgroup"). Any other name leaves parameterString empty, so the INSERT text ends in
            // "VALUES()" and each row's failure is caught below. Only the dictionary's values are
            // read; its keys play no part.
            if (!_mims) return true;
            // Stored as a year-month-day string rather than a timestamp, and the same value is
            // used for every row this call writes.
            string currDate = DateTime.Now.ToString("yyyy-MM-dd");
            try
            {
                string strConn = MimsConnectionString;
                NpgsqlConnection conPostgre = new NpgsqlConnection(strConn);
                string insertQuery = tblName; //인서트할 테이블명
                string parameterString = "";
                if (tblName == "sublist")
                    parameterString = "@prjCode, @grpCode, @uniqueid, @cir_no, @contents, @regdate, @subno";
                if (tblName == "sublistmatrix")
                    parameterString = "@prjCode, @grpCode, @uniqueid, @part_no";
                if (tblName == "subgroup")
                    parameterString = "@prjCode, @grpCode, @uniqueid, @revision, @subgroup";


                // One connection serves both the delete pass and the insert pass. If Open throws,
                // the outer catch returns false before any row is touched.
                conPostgre.Open();

                // All deletes finish before the first insert. If deletes and inserts were
                // interleaved, a later item sharing an earlier item's (prjCode, grpCode, uniqueid)
                // key would delete the row just inserted for that earlier item.
                if (tblName == "sublist") //시스템 서브리스트에 존재하는 품번을 모두 삭제하고, 현 업로드 중인 목록만 반영되어야 함
                {
                    foreach (uniqSublist item in _uniqSubDataDic.Values)
                    {
                        try
                        {
                            using (var command = new NpgsqlCommand())
                            {
                                command.Connection = conPostgre;
                                // Only the three key values are bound as parameters; the table
                                // name is part of the command text.
                                command.CommandText = "DELETE FROM " + tblName + " WHERE prjCode=@prjCode AND grpCode=@grpCode AND uniqueid=@uniqueid";
                                command.Parameters.AddWithValue("prjCode", item.prjCode);
                                command.Parameters.AddWithValue("grpCode", item.grpCode);
                                command.Parameters.AddWithValue("uniqueid", item.uniqueid);
                                command.ExecuteNonQuery();
                            }
                        }
                        catch
                        {
                            // A failed delete for one key is skipped. That key's old rows then
                            // remain, and the insert below may collide with them.
                            continue;
                        }

                    }
                }

                // Every item binds the three key parameters, then the columns that belong to the
                // chosen table. For "sublistmatrix" those four values are the whole row.
                foreach (uniqSublist item in _uniqSubDataDic.Values)
                {
                    try
                    {
                        using (var command = new NpgsqlCommand())
                        {
                            command.Connection = conPostgre;
                            command.CommandText = "INSERT INTO " + insertQuery + " VALUES(" + parameterString + ")";

                            command.Parameters.AddWithValue("prjCode", item.prjCode);
                            command.Parameters.AddWithValue("grpCode", item.grpCode);
                            command.Parameters.AddWithValue("uniqueid", item.uniqueid);
                            // Each case binds exactly the names its parameterString lists. For
                            // example, "subgroup" adds revision and subgroup to the three keys,
                            // giving five placeholders and five values.
                            switch (tblName)
                            {
                                case "sublist":
                                    command.Parameters.AddWithValue("cir_no", item.cir_no);
                                    command.Parameters.AddWithValue("contents", item.contents);
                                    // regdate comes from the call's date string, not from the
                                    // item.
                                    command.Parameters.AddWithValue("regdate", currDate);
                                    command.Parameters.AddWithValue("subno", item.subno);
                                    break;
                                case "sublistmatrix":
                                    command.Parameters.AddWithValue("part_no", item.part_no);
                                    break;
                                case "subgroup":
                                    command.Parameters.AddWithValue("revision", item.revision);
                                    command.Parameters.AddWithValue("subgroup", item.subgroup);
                                    break;
                            }

                            command.ExecuteNonQuery();
                        }
                    }
                    catch
                    { //이미 인서트되어 있는 키 조합의 레코드일 경우 업데이트
                        // Only "subgroup" rows are updated when the insert fails; a failing
                        // "sublist" or "sublistmatrix" insert is simply dropped. For "sublist" a
                        // key collision would only follow a delete that itself failed.
                        if(tblName=="subgroup")
                        {
                            try
                            {
                                using (var command = new NpgsqlCommand())
                                {
                                    command.Connection = conPostgre;
                                    // revision is part of the update key, so rows for other
                                    // revisions of the same part are left alone. The matched row
                                    // gets the new subgroup and this call's date string.
                                    command.CommandText = "UPDATE " + tblName + " SET subgroup=@subgroup, regdate=@regdate WHERE prjCode=@prjCode" +
                                        " AND grpCode=@grpCode AND uniqueid=@uniqueid AND revision=@revision";
                                    command.Parameters.AddWithValue("subgroup", item.subgroup);
                                    command.Parameters.AddWithValue("regdate", currDate);
                                    command.Parameters.AddWithValue("prjCode", item.prjCode);
                                    command.Parameters.AddWithValue("grpCode", item.grpCode);
                                    command.Parameters.AddWithValue("uniqueid", item.uniqueid);
                                    command.Parameters.AddWithValue("revision", item.revision);
                                    command.ExecuteNonQuery();
                                }
                            }
                            catch { }
                        }

                    }
                }
                // Reached even when rows failed inside the loops.
                conPostgre.Close();
                return true;
            }
            catch 
            {
                // Reached when creating, opening or closing the connection throws; per-row errors
                // are caught inside the loops and never get here.
                return false;
            }
           
        }

        /// <summary>
        /// Inserts each circuit BOM row into uniqueCirBom when _mims is true, and returns true
        /// without writing when it is false. Rows are insert-only. A key that already exists, or
        /// any other error on a row, drops that row and the loop goes on. With no update fallback,
        /// existing rows keep their old quantities.
        /// </summary>
        public static bool postgreSQL_uniqCirBom(List<uniqCirBom> _uniqCirBom, bool _mims)
        {
            if (!_mims) return true;
            try
            {
                string strConn = MimsConnectionString;
                NpgsqlConnection conPostgre = new NpgsqlConnection(strConn);
                string insertQuery = "uniqueCirBom"; //인서트할 테이블명
                // Eight placeholders, in table column order. QTY is bound below as a double; the
                // others are bound as the item holds them.
                string parameterString = "@prjCode, @grpCode, @uniqueid, @cir_no, @Category, @InternalNumber, @QTY, @Unit";

                conPostgre.Open();

                // List order is insert order. If a later item collides with an earlier one on the
                // table's key, the earlier one's values stay.
                foreach (uniqCirBom item in _uniqCirBom)
                {
                    try
                    {
                        using (var command = new NpgsqlCommand())
                        {
                            command.Connection = conPostgre;
                            command.CommandText = "INSERT INTO " + insertQuery + " VALUES(" + parameterString + ")";

                            command.Parameters.AddWithValue("prjCode", item.prjCode);
                            command.Parameters.AddWithValue("grpCode", item.grpCode);
                            command.Parameters.AddWithValue("uniqueid", item.uniqueid);
                            command.Parameters.AddWithValue("cir_no", item.cir_no);
                            command.Parameters.AddWithValue("Category", item.Category);
                            command.Parameters.AddWithValue("InternalNumber", item.InternalNumber);
                            // QTY is converted to double before binding, in the current culture
                            // and else in the invariant one, so "1.00" stays 1 under a decimal
                            // comma. A value that does not convert throws here and the row is
                            // skipped like a duplicate.
                            double qty;
                            if (!double.TryParse(item.QTY, System.Globalization.NumberStyles.Float, null, out qty)) qty = Convert.ToDouble(item.QTY, System.Globalization.CultureInfo.InvariantCulture);
                            command.Parameters.AddWithValue("QTY", qty);
                            command.Parameters.AddWithValue("Unit", item.Unit);
                            command.ExecuteNonQuery();
                        }
                    }
                    catch (Exception)
                    { //이미 인서트되어 있는 키 조합의 레코드일 경우 삽입 건너 뛰기
                        continue;
                    }
                }
                // As in the sub-list method, true means the loop finished, not that every row was
                // written.
                conPostgre.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one similarity-ratio row comparing two part numbers and their circuit counts.
        /// Unlike the BOM and sub-list methods it takes no _mims flag and always writes. It has no
        /// update path, so an existing row keeps its old ratio.
        /// </summary>
        public static bool postgreSQL_simRatio(MFGBomSimilarRatio simRatio)
        {
            try
            {
                string strConn = MimsConnectionString;
                NpgsqlConnection conPostgre = new NpgsqlConnection(strConn);
                string insertQuery = "SimilarityRatio"; //인서트할 테이블명
                string parameterString = "@prjCode, @grpCode, @partNumber1, @cirCount1, @partNumber2, @cirCount2, @simRatio";

                conPostgre.Open();

                try
                {
                    using (var command = new NpgsqlCommand())
                    {
                        command.Connection = conPostgre;
                        command.CommandText = "INSERT INTO " + insertQuery + " VALUES(" + parameterString + ")";

                        command.Parameters.AddWithValue("prjCode", simRatio.prjCode);
                        command.Parameters.AddWithValue("grpCode", simRatio.grpCode);
                        command.Parameters.AddWithValue("partNumber1", simRatio.part_no1);
                        command.Parameters.AddWithValue("cirCount1", simRatio.cirCnt1);
                        command.Parameters.AddWithValue("partNumber2", simRatio.part_no2);
                        command.Parameters.AddWithValue("cirCount2", simRatio.cirCnt2);
                        command.Parameters.AddWithValue("simRatio", simRatio.simRatio);
                        command.ExecuteNonQuery();
                    }
                }
                catch
                { //이미 인서트되어 있는 키 조합의 레코드일 경우 삽입 건너 뛰기
                    // Any insert failure, a duplicate key or another error, closes the connection
                    // and reports false. Callers therefore cannot tell a duplicate from any other
                    // error.
                    conPostgre.Close();
                    return false;
                }
                conPostgre.Close();
                return true;
            }
            catch
            {
                // Also false when creating or opening the connection fails.
                return false;
            }
        }

        /// <summary>
        /// Upserts one general wire into two master tables. Each table has its own region,
        /// connection and try block, so a failure in the first does not stop the second. Both are
        /// written insert-first and fall back to an UPDATE on their key. Every error is swallowed
        /// and true is always returned.
        /// </summary>
        public static bool postgreSQL_GeneralWire(GeneralWire wire)
        {
            // On insert, this string fills both the write date and the update date; on update, it
            // fills only the update date.
            string currDate = DateTime.Now.ToString("yyyy-MM-dd");
            #region fenviVo.erpmsm_mstr
            try
            {
                string strConn = MimsConnectionString;
                NpgsqlConnection conPostgre = new NpgsqlConnection(strConn);
                string insertQuery = "erpmsm_mstr"; //인서트할 테이블명
                string parameterString = "@msm_domain, @msm_spc_cd, @msm_dscr, @msm_work_size, @msm_sh_gubun, @msm_tr_spc, @msm_cm_ch, @msm_write_date, @msm_write_id, @msm_update_date, @msm_update_id, @msm_interface_date";

                // A material code containing "XXX" gives "X", otherwise one containing "ZZZ" gives
                // "Z", otherwise the value is empty. "XXX" is tested first, so a code containing
                // both gives "X". Because this runs inside the try, a null MaterialCode throws
                // here and the whole erpmsm_mstr region is skipped.
                string msm_sh_gubun = wire.MaterialCode.Contains("XXX") ? "X" : wire.MaterialCode.Contains("ZZZ") ? "Z" : "";

                conPostgre.Open();

                try
                {
                    using (var command = new NpgsqlCommand())
                    {
                        command.Connection = conPostgre;
                        command.CommandText = "INSERT INTO " + insertQuery + " VALUES(" + parameterString + ")";

                        // The domain literal "170" is repeated in the UPDATE's WHERE clause below;
                        // the two must change together, or the fallback would miss the row written
                        // here.
                        command.Parameters.AddWithValue("msm_domain", "170");
                        // The trimmed abbreviation is the row's key code, and the update finds the
                        // row by the same trimmed value.
                        command.Parameters.AddWithValue("msm_spc_cd", wire.Abbrevation.Trim());
                        command.Parameters.AddWithValue("msm_dscr", wire.MaterialCode.Trim());
                        command.Parameters.AddWithValue("msm_work_size", wire.NumberOfWires);
                        command.Parameters.AddWithValue("msm_sh_gubun", msm_sh_gubun);
                        // General wires have no tr_spc or cm_ch values, so both are stored as
                        // empty strings; the special-wire method fills them in.
                        command.Parameters.AddWithValue("msm_tr_spc", "");
                        command.Parameters.AddWithValue("msm_cm_ch", "");
                        command.Parameters.AddWithValue("msm_write_date", currDate);
                        command.Parameters.AddWithValue("msm_write_id", "fenviVo");
                        command.Parameters.AddWithValue("msm_update_date", currDate);
                        command.Parameters.AddWithValue("msm_update_id", "fenviVo");
                        // The update path below leaves the interface date, write date and write id
                        // as they were stored.
                        command.Parameters.AddWithValue("msm_interface_date", null);
                        command.ExecuteNonQuery();
                    }
                }
                catch{
                    try
                    {
                        using (var command = new NpgsqlCommand())
                        {
                            command.Connection = conPostgre;
                            // The update key is (domain, spc_cd). Description, wire count,
                            // classification and update date are overwritten.
                            command.CommandText = "UPDATE " + insertQuery + " SET msm_dscr=@msm_dscr, msm_work_size=@msm_work_size, msm_sh_gubun=@msm_sh_gubun" +
                                ", msm_update_date=@msm_update_date WHERE msm_domain='170' AND msm_spc_cd=@msm_spc_cd";
                            command.Parameters.AddWithValue("msm_dscr", wire.MaterialCode.Trim());
                            command.Parameters.AddWithValue("msm_work_size", wire.NumberOfWires);
                            command.Parameters.AddWithValue("msm_sh_gubun", msm_sh_gubun);
                            command.Parameters.AddWithValue("msm_update_date", currDate);
                            command.Parameters.AddWithValue("msm_spc_cd", wire.Abbrevation.Trim());
                            command.ExecuteNonQuery();
                        }
                    }
                    catch { }

                }
                conPostgre.Close();
            }
            catch
            {
            }
            #endregion

            #region fenviVo.erpmhsj_cross
            // The second table is keyed by (domain, code, wire_h). This region runs whether or not
            // the first one succeeded.
            try
            {
                string strConn = MimsConnectionString;
                NpgsqlConnection conPostgre = new NpgsqlConnection(strConn);
                string insertQuery = "erpmhsj_cross"; //인서트할 테이블명
                // The placeholder order here is code, jegl, wire_h, cros, while the parameters
                // below are added as code, wire_h, jegl, cros. Binding is by name, so only this
                // string's order must match the table.
                string parameterString = "@mhsj_domain, @mhsj_code, @mhsj_jegl, @mhsj_wire_h, @mhsj_cros,  @mhsj_remark, @mhsj_imsi01, @mhsj_imsi02, @mhsj_write_date, @mhsj_write_id, @mhsj_update_date, @mhsj_update_id, @mhsj_interface_date";


                conPostgre.Open();
                try
                {
                    using (var command = new NpgsqlCommand())
                    {
                        command.Connection = conPostgre;
                        command.CommandText = "INSERT INTO " + insertQuery + " VALUES(" + parameterString + ")";

                        command.Parameters.AddWithValue("mhsj_domain", "170");
                        command.Parameters.AddWithValue("mhsj_code", wire.Abbrevation.Trim());
                        // The cross-section area is part of the key. The same abbreviation with a
                        // different area therefore inserts a new row instead of updating the old
                        // one.
                        command.Parameters.AddWithValue("mhsj_wire_h", wire.CrossSectionArea);
                        command.Parameters.AddWithValue("mhsj_jegl", wire.MaterialCode.Trim());
                        command.Parameters.AddWithValue("mhsj_cros", wire.JointCrossSectionArea);
                        command.Parameters.AddWithValue("mhsj_remark", "");
                        command.Parameters.AddWithValue("mhsj_imsi01", null);
                        command.Parameters.AddWithValue("mhsj_imsi02", null);
                        command.Parameters.AddWithValue("mhsj_write_date", currDate);
                        command.Parameters.AddWithValue("mhsj_write_id", "fenviVo");
                        command.Parameters.AddWithValue("mhsj_update_date", currDate);
                        command.Parameters.AddWithValue("mhsj_update_id", "fenviVo");
                        command.Parameters.AddWithValue("mhsj_interface_date", null);
                        command.ExecuteNonQuery();
                    }
                }
                catch {
                    try
                    {
                        using (var command = new NpgsqlCommand())
                        {
                            command.Connection = conPostgre;
                            // Only the material code, joint area and update date change for the
                            // (code, area) pair; remark and the two temporary columns keep their
                            // stored values.
                            command.CommandText = "UPDATE " + insertQuery + " SET mhsj_jegl=@mhsj_jegl, mhsj_cros=@mhsj_cros, mhsj_update_date=@mhsj_update_date" +
                                " WHERE mhsj_domain='170' AND mhsj_code=@mhsj_code AND mhsj_wire_h=@mhsj_wire_h";
                            command.Parameters.AddWithValue("mhsj_jegl", wire.MaterialCode.Trim());
                            command.Parameters.AddWithValue("mhsj_cros", wire.JointCrossSectionArea);
                            command.Parameters.AddWithValue("mhsj_update_date", currDate);
                            command.Parameters.AddWithValue("mhsj_code", wire.Abbrevation.Trim());
                            command.Parameters.AddWithValue("mhsj_wire_h", wire.CrossSectionArea);
                            command.ExecuteNonQuery();
                        }
                    }
                    catch { }
                }
                conPostgre.Close();
            }
            catch { }
            #endregion
            // Returned regardless of what happened in either region.
            return true;
        }

        /// <summary>
        /// Performs the same two-table upsert as postgreSQL_GeneralWire, but for a special wire.
        /// The description falls back from alias to material code, and the classification comes
        /// from SubType. The caller supplies the inner material text and the core cross-section,
        /// which becomes the cross table's area key. True is always returned.
        /// </summary>
        public static bool postgreSQL_SpecialWire(SpecialWire wire, string innerMatt, double coreSQ)
        {
            string currDate = DateTime.Now.ToString("yyyy-MM-dd");
            // Runs before either try block. A non-empty Alias wins, so " AB " gives "AB". With an
            // empty Alias, a null MaterialCode throws straight to the caller. The same text is
            // written to msm_dscr and mhsj_jegl.
            string msgDscr = !string.IsNullOrEmpty(wire.Alias) ? wire.Alias.Trim() : wire.MaterialCode.Trim();

            #region fenviVo.erpmsm_mstr
            try
            {
                string strConn = MimsConnectionString;
                NpgsqlConnection conPostgre = new NpgsqlConnection(strConn);
                string insertQuery = "erpmsm_mstr"; //인서트할 테이블명
                string parameterString = "@msm_domain, @msm_spc_cd, @msm_dscr, @msm_work_size, @msm_sh_gubun, @msm_tr_spc, @msm_cm_ch, @msm_write_date, @msm_write_id, @msm_update_date, @msm_update_id, @msm_interface_date";

                // "SHIELD" is a substring test and is checked first, so "SHIELD-TWIST" maps to
                // "S". The other four values need an exact match, so lower-case "twist" maps to
                // "". A null SubType throws here and skips this region only.
                string msm_sh_gubun = wire.SubType.Contains("SHIELD") ? "S" :
                    wire.SubType == "TWIST" ? "T" :
                    wire.SubType == "PRET" ? "P" :
                    wire.SubType == "HYBRID" ? "C" :
                    wire.SubType == "ETHERNET" ? "E" : ""; //쉴드 : "S" 3C 꼬임 : "T" PRET : "P" HYBRID : "C" ETHERNET : "E"

                // A missing C_Abbrevation is stored as an empty string rather than null.
                string C_Absn = wire.C_Abbrevation == null ? "" : wire.C_Abbrevation.Trim();

                conPostgre.Open();
                try
                {
                    using (var command = new NpgsqlCommand())
                    {
                        command.Connection = conPostgre;
                        command.CommandText = "INSERT INTO " + insertQuery + " VALUES(" + parameterString + ")";

                        command.Parameters.AddWithValue("msm_domain", "170");
                        command.Parameters.AddWithValue("msm_spc_cd", wire.Abbrevation.Trim());
                        command.Parameters.AddWithValue("msm_dscr", msgDscr);
                        command.Parameters.AddWithValue("msm_work_size", wire.NumberOfWires);
                        command.Parameters.AddWithValue("msm_sh_gubun", msm_sh_gubun);
                        // innerMatt is trimmed on insert. A null innerMatt throws here, the catch
                        // runs the update below with "" in its place, and that update changes only
                        // a row that already exists.
                        command.Parameters.AddWithValue("msm_tr_spc", innerMatt.Trim());
                        command.Parameters.AddWithValue("msm_cm_ch", C_Absn);
                        command.Parameters.AddWithValue("msm_write_date", currDate);
                        command.Parameters.AddWithValue("msm_write_id", "fenviVo");
                        command.Parameters.AddWithValue("msm_update_date", currDate);
                        command.Parameters.AddWithValue("msm_update_id", "fenviVo");
                        command.Parameters.AddWithValue("msm_interface_date", null);
                        command.ExecuteNonQuery();
                    }
                }
                catch
                {
                    try
                    {
                        using (var command = new NpgsqlCommand())
                        {
                            command.Connection = conPostgre;
                            // Besides the columns the general-wire update writes, this one also
                            // overwrites tr_spc and cm_ch.
                            command.CommandText = "UPDATE " + insertQuery + " SET msm_dscr=@msm_dscr, msm_work_size=@msm_work_size, msm_sh_gubun=@msm_sh_gubun" +
                                ", msm_tr_spc=@msm_tr_spc, msm_cm_ch=@msm_cm_ch" +
                                ", msm_update_date=@msm_update_date WHERE msm_domain='170' AND msm_spc_cd=@msm_spc_cd";
                            command.Parameters.AddWithValue("msm_dscr", msgDscr);
                            command.Parameters.AddWithValue("msm_work_size", wire.NumberOfWires);
                            command.Parameters.AddWithValue("msm_sh_gubun", msm_sh_gubun);
                            // Unlike on insert, the value is not trimmed here, so surrounding
                            // spaces reach the column on update.
                            command.Parameters.AddWithValue("msm_tr_spc", (object)innerMatt ?? "");
                            command.Parameters.AddWithValue("msm_cm_ch", C_Absn);
                            command.Parameters.AddWithValue("msm_update_date", currDate);
                            command.Parameters.AddWithValue("msm_spc_cd", wire.Abbrevation.Trim());
                            command.ExecuteNonQuery();
                        }
                    }
                    catch { }
                }
                conPostgre.Close();
            }
            catch { }
            #endregion

            #region fenviVo.erpmhsj_cross
            try
            {
                string strConn = MimsConnectionString;
                NpgsqlConnection conPostgre = new NpgsqlConnection(strConn);
                string insertQuery = "erpmhsj_cross"; //인서트할 테이블명
                string parameterString = "@mhsj_domain, @mhsj_code, @mhsj_jegl, @mhsj_wire_h, @mhsj_cros,  @mhsj_remark, @mhsj_imsi01, @mhsj_imsi02, @mhsj_write_date, @mhsj_write_id, @mhsj_update_date, @mhsj_update_id, @mhsj_interface_date";


                conPostgre.Open();
                try
                {
                    using (var command = new NpgsqlCommand())
                    {
                        command.Connection = conPostgre;
                        command.CommandText = "INSERT INTO " + insertQuery + " VALUES(" + parameterString + ")";

                        command.Parameters.AddWithValue("mhsj_domain", "170");
                        command.Parameters.AddWithValue("mhsj_code", wire.Abbrevation.Trim());
                        // coreSQ, a parameter rather than a wire property, fills the area column
                        // and is part of the key. ShieldCrossSectionArea goes into cros.
                        command.Parameters.AddWithValue("mhsj_wire_h", coreSQ);
                        command.Parameters.AddWithValue("mhsj_jegl", msgDscr);
                        command.Parameters.AddWithValue("mhsj_cros", wire.ShieldCrossSectionArea);
                        command.Parameters.AddWithValue("mhsj_remark", "");
                        command.Parameters.AddWithValue("mhsj_imsi01", null);
                        command.Parameters.AddWithValue("mhsj_imsi02", null);
                        command.Parameters.AddWithValue("mhsj_write_date", currDate);
                        command.Parameters.AddWithValue("mhsj_write_id", "fenviVo");
                        command.Parameters.AddWithValue("mhsj_update_date", currDate);
                        command.Parameters.AddWithValue("mhsj_update_id", "fenviVo");
                        command.Parameters.AddWithValue("mhsj_interface_date", null);
                        command.ExecuteNonQuery();
                    }
                }
                catch {
                    try
                    {
                        using (var command = new NpgsqlCommand())
                        {
                            command.Connection = conPostgre;
                            // The key (domain, code, coreSQ) matches the inserted one. Calling
                            // again with a different coreSQ inserts a second row for the same
                            // abbreviation.
                            command.CommandText = "UPDATE " + insertQuery + " SET mhsj_jegl=@mhsj_jegl, mhsj_cros=@mhsj_cros, mhsj_update_date=@mhsj_update_date" +
                                " WHERE mhsj_domain='170' AND mhsj_code=@mhsj_code AND mhsj_wire_h=@mhsj_wire_h";
                            command.Parameters.AddWithValue("mhsj_jegl", msgDscr);
                            command.Parameters.AddWithValue("mhsj_cros", wire.ShieldCrossSectionArea);
                            command.Parameters.AddWithValue("mhsj_update_date", currDate);
                            command.Parameters.AddWithValue("mhsj_code", wire.Abbrevation.Trim());
                            command.Parameters.AddWithValue("mhsj_wire_h", coreSQ);
                            command.ExecuteNonQuery();
                        }
                    }
                    catch { }
                }
                conPostgre.Close();
            }
            catch { }
            #endregion
            // Like the general-wire method, returns true whatever happened.
            return true;
        }

        /// <summary>
        /// Writes one standard-time row per part. For each part it finds the MFG revision in
        /// MongoDB and takes the ERP code of that revision's parent section item as the group code.
        /// It then inserts the time breakdown, falling back to an UPDATE keyed by project, group
        /// code and part number. Lookup errors are outside the per-row try, so one part that cannot
        /// be resolved ends the call with false and leaves the remaining parts unwritten.
        /// </summary>
        public static bool postgreSQL_StandardTime(List<MH_Result_Part> stData)
        {
            // Both repositories are built on each call from the project address setting, and are
            // only read from.
            MongoRepository<Revision> revRepo = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
            MongoRepository<SectionItem> secRepo = new MongoRepository<SectionItem>(HarnessAppSettings.ProjectAddress);
            try
            {
                string strConn = MimsConnectionString;
                NpgsqlConnection conPostgre = new NpgsqlConnection(strConn);
                string insertQuery = "fenviVo_st_table"; //인서트할 테이블명
                string parameterString = "@prjCode, @grpCode, @partNumber, @cir_qty, @cc, @sub, @unwinding, @assy, @clip, @backend1, @clip_insp, @circuit, @backend2, @vision, @cover, @structure, @packing, @feeder, @assysum, @gongsusum";

                // Opened before the loop; the MongoDB lookups below run while this connection
                // stays open.
                conPostgre.Open();

                foreach (var sttime in stData)
                {
                    // A "-" third from the end marks a two-character revision: "ABC123-01" gives
                    // revText "01" and pNoText "ABC123", while "ABC123" leaves revText empty. A
                    // part number shorter than three characters makes Substring throw, and the
                    // outer catch turns that into false.
                    string pNoText = sttime.PartNumber; int pNoLen = pNoText.Length; string revText = "";
                    if (pNoText.Substring(pNoLen - 3, 1) == "-") { revText = pNoText.Substring(pNoLen - 2, 2); pNoText = pNoText.Substring(0, pNoLen - 3); }
                    // Without a revision, the first MFG revision whose part list holds the number
                    // is taken; with one, ManufacturingRevision must also equal it. First throws
                    // when nothing matches, which ends the call through the outer catch.
                    Revision rev = string.IsNullOrEmpty(revText)
                        ? revRepo.First(r => r.Category.Equals("MFG") && r.PartList.Any(p => p.PartNumber.Equals(pNoText)))
                        : revRepo.First(r => r.Category.Equals("MFG") && r.ManufacturingRevision==revText && r.PartList.Any(p => p.PartNumber.Equals(pNoText)));
                    SectionItem parentSec = secRepo.GetById(rev.ParentSectionItemId);
                    // A null parent section and a null ERPCode both give an empty group code, so
                    // the row is still written.
                    string erpCode = parentSec == null ? "" : parentSec.ERPCode == null ? "" : parentSec.ERPCode;
                    try
                    {
                        using (var command = new NpgsqlCommand())
                        {
                            command.Connection = conPostgre;
                            command.CommandText = "INSERT INTO " + insertQuery + " VALUES(" + parameterString + ")";

                            command.Parameters.AddWithValue("prjCode", sttime.Project);
                            command.Parameters.AddWithValue("grpCode", erpCode);
                            // The stored part number keeps its revision suffix; the stripped
                            // pNoText is used only for the lookup.
                            command.Parameters.AddWithValue("partNumber", sttime.PartNumber);
                            command.Parameters.AddWithValue("cir_qty", sttime.CirCnt);
                            command.Parameters.AddWithValue("cc", sttime.CrimpTime);
                            command.Parameters.AddWithValue("sub", sttime.Subtime);
                            command.Parameters.AddWithValue("unwinding", sttime.WireHook);
                            command.Parameters.AddWithValue("assy", sttime.WireAssy);
                            command.Parameters.AddWithValue("clip", sttime.WireClip);
                            command.Parameters.AddWithValue("backend1", sttime.WireAfter1);
                            command.Parameters.AddWithValue("clip_insp", sttime.WireGetClip);
                            command.Parameters.AddWithValue("circuit", sttime.WireCircuit);
                            command.Parameters.AddWithValue("backend2", sttime.WireAfter2);
                            command.Parameters.AddWithValue("vision", sttime.WireVision);
                            command.Parameters.AddWithValue("cover", sttime.CoverJoin);
                            command.Parameters.AddWithValue("structure", sttime.WireStrt);
                            command.Parameters.AddWithValue("packing", sttime.WireWrap);
                            command.Parameters.AddWithValue("feeder", sttime.Feeder);
                            command.Parameters.AddWithValue("assysum", sttime.TotalWork);
                            command.Parameters.AddWithValue("gongsusum", sttime.TotalMH);
                            command.ExecuteNonQuery();
                        }
                    }
                    catch(Exception) {
                        try
                        {
                            using (var command = new NpgsqlCommand())
                            {
                                command.Connection = conPostgre;
                                // Uses the same (prjCode, grpCode, partNumber) values the insert
                                // used and overwrites every time column. A failure here is
                                // swallowed and the loop moves on.
                                command.CommandText = "UPDATE " + insertQuery + " SET cir_qty=@cir_qty, cc=@cc, sub=@sub" +
                                    ", unwinding=@unwinding, assy=@assy, clip=@clip, backend1=@backend1" +
                                    ", clip_insp=@clip_insp, circuit=@circuit, backend2=@backend2" +
                                    ", vision=@vision, cover=@cover, structure=@structure, packing=@packing" +
                                    ", feeder=@feeder, assysum=@assysum, gongsusum=@gongsusum" +
                                    " WHERE prjCode=@prjCode AND grpCode=@grpCode AND partNumber=@partNumber";
                                command.Parameters.AddWithValue("cir_qty", sttime.CirCnt);
                                command.Parameters.AddWithValue("cc", sttime.CrimpTime);
                                command.Parameters.AddWithValue("sub", sttime.Subtime);
                                command.Parameters.AddWithValue("unwinding", sttime.WireHook);
                                command.Parameters.AddWithValue("assy", sttime.WireAssy);
                                command.Parameters.AddWithValue("clip", sttime.WireClip);
                                command.Parameters.AddWithValue("backend1", sttime.WireAfter1);
                                command.Parameters.AddWithValue("clip_insp", sttime.WireGetClip);
                                command.Parameters.AddWithValue("circuit", sttime.WireCircuit);
                                command.Parameters.AddWithValue("backend2", sttime.WireAfter2);
                                command.Parameters.AddWithValue("vision", sttime.WireVision);
                                command.Parameters.AddWithValue("cover", sttime.CoverJoin);
                                command.Parameters.AddWithValue("structure", sttime.WireStrt);
                                command.Parameters.AddWithValue("packing", sttime.WireWrap);
                                command.Parameters.AddWithValue("feeder", sttime.Feeder);
                                command.Parameters.AddWithValue("assysum", sttime.TotalWork);
                                command.Parameters.AddWithValue("gongsusum", sttime.TotalMH);
                                command.Parameters.AddWithValue("prjCode", sttime.Project);
                                command.Parameters.AddWithValue("grpCode", erpCode);
                                command.Parameters.AddWithValue("partNumber", sttime.PartNumber);
                                command.ExecuteNonQuery();
                            }
                        }
                        catch { }
                    }
                }
                conPostgre.Close();
                return true;
            }
            catch(Exception) {
                // Reached when the connection fails or a part's lookup throws. Rows written before
                // that point stay in the table.
                return false;
            }
        }

        /// <summary>
        /// Records one design revision's FMEA inputs in the second database: a header row in
        /// proc_carinfo, usage rows from the full BOM, and circuit rows from the full sub-list.
        /// Each of the three steps has its own connection and try block, so one failing does not
        /// stop the next, and true is always returned. Both lists must be non-null, because their
        /// Count is read outside any try.
        /// </summary>
        public static bool postgreSQL_FMEA(string RevInfo, string dsnSt, List<CompareBOMData> _fullBOM, List<CompareSUBData> _fullSUB)
        {
            // RevInfo must have at least five slash-separated parts. Parts 0, 2, 3 and 4 become
            // car, step, item and item revision; part 1 is not used. For example, "A/B/C/D/E"
            // gives car "A", step "C", item "D" and itemrev "E". With fewer parts the index throws
            // inside each step's try, so nothing is written. A null RevInfo throws to the caller
            // here.
            string[] info = RevInfo.Split('/');
            try
            {
                string strConn = PvqConnectionString;
                NpgsqlConnection conPostgre = new NpgsqlConnection(strConn);
                // Header rows are insert-only, so an existing header keeps its stored revision
                // status.
                string insertQuery = "proc_carinfo";
                string parameterString = "@car, @step, @item, @itemrev, @revst";

                conPostgre.Open();

                try
                {
                    using (var command = new NpgsqlCommand())
                    {
                        command.Connection = conPostgre;
                        command.CommandText = "INSERT INTO " + insertQuery + " VALUES(" + parameterString + ")";

                        command.Parameters.AddWithValue("car", info[0]);
                        command.Parameters.AddWithValue("step", info[2]);
                        command.Parameters.AddWithValue("item", info[3]);
                        command.Parameters.AddWithValue("itemrev", info[4]);
                        // dsnSt is stored exactly as passed.
                        command.Parameters.AddWithValue("revst", dsnSt);
                        command.ExecuteNonQuery();
                    }
                }
                catch
                { //인서트 실패
                }
                conPostgre.Close();
            }
            catch(Exception)
            {
            }

            // An empty BOM skips this step without opening a connection. Usage rows are
            // insert-only, with no update fallback; a failing row is skipped.
            if (_fullBOM.Count > 0) {
                try
                {
                    string strConn = PvqConnectionString;
                    NpgsqlConnection conPostgre = new NpgsqlConnection(strConn);
                    string insertQuery2 = "proc_usage";
                    string parameterString2 = "@car, @step, @item, @itemrev, @internalnum, @itemtype, @descrip, @mattype";

                    conPostgre.Open();

                    foreach (CompareBOMData item in _fullBOM)
                    {
                        try
                        {
                            using (var command = new NpgsqlCommand())
                            {
                                command.Connection = conPostgre;
                                command.CommandText = "INSERT INTO " + insertQuery2 + " VALUES(" + parameterString2 + ")";

                                command.Parameters.AddWithValue("car", info[0]);
                                command.Parameters.AddWithValue("step", info[2]);
                                command.Parameters.AddWithValue("item", info[3]);
                                command.Parameters.AddWithValue("itemrev", info[4]);
                                command.Parameters.AddWithValue("internalnum", item.InternalNumber);
                                command.Parameters.AddWithValue("itemtype", item.Type);
                                command.Parameters.AddWithValue("descrip", item.Description);
                                command.Parameters.AddWithValue("mattype", item.MaterialType);
                                command.ExecuteNonQuery();
                            }
                        }
                        catch
                        { //인서트 실패
                        }
                    }
                    conPostgre.Close();
                }
                catch { }
            }

            // Sub-list rows use insert-then-update, keyed by car, step, item, cir_no and itemrev.
            if (_fullSUB.Count > 0) {
                try
                {
                    string strConn = PvqConnectionString;
                    NpgsqlConnection conPostgre = new NpgsqlConnection(strConn);

                    string insertQuery3 = "proc_sublist";
                    string parameterString3 = "@car, @step, @item, @itemrev, @cir_no, @wnameq, @sq, @fpc, @ftml, @jsb, @ttml, @tpc, @tw";

                    conPostgre.Open();

                    foreach (CompareSUBData item2 in _fullSUB)
                    {
                        try
                        {
                            using (var command = new NpgsqlCommand())
                            {
                                command.Connection = conPostgre;
                                command.CommandText = "INSERT INTO " + insertQuery3 + " VALUES(" + parameterString3 + ")";

                                command.Parameters.AddWithValue("car", info[0]);
                                command.Parameters.AddWithValue("step", info[2]);
                                command.Parameters.AddWithValue("item", info[3]);
                                command.Parameters.AddWithValue("itemrev", info[4]);
                                command.Parameters.AddWithValue("cir_no", item2.cir_no);
                                command.Parameters.AddWithValue("wnameq", item2.w_name);
                                // If sq cannot be converted, the insert fails, the update below
                                // converts it again and fails too, and the row is skipped without
                                // notice.
                                command.Parameters.AddWithValue("sq", Convert.ToDouble(item2.sq));
                                command.Parameters.AddWithValue("fpc", item2.fpc);
                                command.Parameters.AddWithValue("ftml", item2.ftml);
                                command.Parameters.AddWithValue("jsb", item2.jsb);
                                command.Parameters.AddWithValue("ttml", item2.ttml);
                                command.Parameters.AddWithValue("tpc", item2.tpc);
                                command.Parameters.AddWithValue("tw", item2.tw);
                                command.ExecuteNonQuery();
                            }
                        }
                        catch { 
                            try
                            {
                                using (var command = new NpgsqlCommand())
                                {
                                    command.Connection = conPostgre;
                                    // Every non-key circuit column is overwritten with this
                                    // upload's values.
                                    command.CommandText = "UPDATE " + insertQuery3 + " SET wnameq=@wnameq, sq=@sq, fpc=@fpc" +
                                        ", ftml=@ftml, jsb=@jsb, ttml=@ttml, tpc=@tpc, tw=@tw WHERE car=@car" +
                                        " AND step=@step AND item=@item AND cir_no=@cir_no AND itemrev=@itemrev";
                                    command.Parameters.AddWithValue("wnameq", item2.w_name);
                                    command.Parameters.AddWithValue("sq", Convert.ToDouble(item2.sq));
                                    command.Parameters.AddWithValue("fpc", item2.fpc);
                                    command.Parameters.AddWithValue("ftml", item2.ftml);
                                    command.Parameters.AddWithValue("jsb", item2.jsb);
                                    command.Parameters.AddWithValue("ttml", item2.ttml);
                                    command.Parameters.AddWithValue("tpc", item2.tpc);
                                    command.Parameters.AddWithValue("tw", item2.tw);
                                    command.Parameters.AddWithValue("car", info[0]);
                                    command.Parameters.AddWithValue("step", info[2]);
                                    command.Parameters.AddWithValue("item", info[3]);
                                    command.Parameters.AddWithValue("cir_no", item2.cir_no);
                                    command.Parameters.AddWithValue("itemrev", info[4]);
                                    command.ExecuteNonQuery();
                                }
                            }
                            catch (Exception) { }
                        }
                    }

                    conPostgre.Close();
                }
                catch { }
            }
            // Returned even when every step failed.
            return true;
        }

    }
}
