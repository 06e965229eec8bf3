/*
 * Builds one shared table of 510 rows, each created from five string literals, and lets callers
 * fetch a row by a rowIds member or by its name. The private constructor fills Rows once, in ID
 * order, when the nested holder class first creates the single instance returned by Instance.
 * Every lookup turns the name or enum member into its integer value and uses that number directly
 * as a position in Rows. The enum, rowNames and the Add calls must therefore stay in the same
 * order. A name that fails to parse is logged and yields null.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  /// <summary>
  /// Sealed, with only a private constructor, so Instance is the one way to reach the table. The
  /// GetGenRow overloads return rows as IGoogle2uRow, and the GetRow overloads return the concrete
  /// ProductGrowthRatesRow.
  /// </summary>
  public sealed class ProductGrowthRates : IGoogle2uDB
  {
    /// <summary>
    /// Entry k holds "ID_" followed by k+1, mirroring the rowIds member whose value is k and the
    /// k-th Add call in the constructor. For example, rowNames[60] is "ID_61", and that row sits at
    /// Rows[60]. The lookup methods parse against rowIds, not this array, so editing one does not
    /// change the other.
    /// </summary>
    public string[] rowNames = new string[]{
      "ID_1", 
      "ID_2", 
      "ID_3", 
      "ID_4", 
      "ID_5", 
      "ID_6", 
      "ID_7", 
      "ID_8", 
      "ID_9", 
      "ID_10", 
      "ID_11", 
      "ID_12", 
      "ID_13", 
      "ID_14", 
      "ID_15", 
      "ID_16", 
      "ID_17", 
      "ID_18", 
      "ID_19", 
      "ID_20", 
      "ID_21", 
      "ID_22", 
      "ID_23", 
      "ID_24", 
      "ID_25", 
      "ID_26", 
      "ID_27", 
      "ID_28", 
      "ID_29", 
      "ID_30", 
      "ID_31", 
      "ID_32", 
      "ID_33", 
      "ID_34", 
      "ID_35", 
      "ID_36", 
      "ID_37", 
      "ID_38", 
      "ID_39", 
      "ID_40", 
      "ID_41", 
      "ID_42", 
      "ID_43", 
      "ID_44", 
      "ID_45", 
      "ID_46", 
      "ID_47", 
      "ID_48", 
      "ID_49", 
      "ID_50", 
      "ID_51", 
      "ID_52", 
      "ID_53", 
      "ID_54", 
      "ID_55", 
      "ID_56", 
      "ID_57", 
      "ID_58", 
      "ID_59", 
      "ID_60", 
      "ID_61", 
      "ID_62", 
      "ID_63", 
      "ID_64", 
      "ID_65", 
      "ID_66", 
      "ID_67", 
      "ID_68", 
      "ID_69", 
      "ID_70", 
      "ID_71", 
      "ID_72", 
      "ID_73", 
      "ID_74", 
      "ID_75", 
      "ID_76", 
      "ID_77", 
      "ID_78", 
      "ID_79", 
      "ID_80", 
      "ID_81", 
      "ID_82", 
      "ID_83", 
      "ID_84", 
      "ID_85", 
      "ID_86", 
      "ID_87", 
      "ID_88", 
      "ID_89", 
      "ID_90", 
      "ID_91", 
      "ID_92", 
      "ID_93", 
      "ID_94", 
      "ID_95", 
      "ID_96", 
      "ID_97", 
      "ID_98", 
      "ID_99", 
      "ID_100", 
      "ID_101", 
      "ID_102", 
      "ID_103", 
      "ID_104", 
      "ID_105", 
      "ID_106", 
      "ID_107", 
      "ID_108", 
      "ID_109", 
      "ID_110", 
      "ID_111", 
      "ID_112", 
      "ID_113", 
      "ID_114", 
      "ID_115", 
      "ID_116", 
      "ID_117", 
      "ID_118", 
      "ID_119", 
      "ID_120", 
      "ID_121", 
      "ID_122", 
      "ID_123", 
      "ID_124", 
      "ID_125", 
      "ID_126", 
      "ID_127", 
      "ID_128", 
      "ID_129", 
      "ID_130", 
      "ID_131", 
      "ID_132", 
      "ID_133", 
      "ID_134", 
      "ID_135", 
      "ID_136", 
      "ID_137", 
      "ID_138", 
      "ID_139", 
      "ID_140", 
      "ID_141", 
      "ID_142", 
      "ID_143", 
      "ID_144", 
      "ID_145", 
      "ID_146", 
      "ID_147", 
      "ID_148", 
      "ID_149", 
      "ID_150", 
      "ID_151", 
      "ID_152", 
      "ID_153", 
      "ID_154", 
      "ID_155", 
      "ID_156", 
      "ID_157", 
      "ID_158", 
      "ID_159", 
      "ID_160", 
      "ID_161", 
      "ID_162", 
      "ID_163", 
      "ID_164", 
      "ID_165", 
      "ID_166", 
      "ID_167", 
      "ID_168", 
      "ID_169", 
      "ID_170", 
      "ID_171", 
      "ID_172", 
      "ID_173", 
      "ID_174", 
      "ID_175", 
      "ID_176", 
      "ID_177", 
      "ID_178", 
      "ID_179", 
      "ID_180", 
      "ID_181", 
      "ID_182", 
      "ID_183", 
      "ID_184", 
      "ID_185", 
      "ID_186", 
      "ID_187", 
      "ID_188", 
      "ID_189", 
      "ID_190", 
      "ID_191", 
      "ID_192", 
      "ID_193", 
      "ID_194", 
      "ID_195", 
      "ID_196", 
      "ID_197", 
      "ID_198", 
      "ID_199", 
      "ID_200", 
      "ID_201", 
      "ID_202", 
      "ID_203", 
      "ID_204", 
      "ID_205", 
      "ID_206", 
      "ID_207", 
      "ID_208", 
      "ID_209", 
      "ID_210", 
      "ID_211", 
      "ID_212", 
      "ID_213", 
      "ID_214", 
      "ID_215", 
      "ID_216", 
      "ID_217", 
      "ID_218", 
      "ID_219", 
      "ID_220", 
      "ID_221", 
      "ID_222", 
      "ID_223", 
      "ID_224", 
      "ID_225", 
      "ID_226", 
      "ID_227", 
      "ID_228", 
      "ID_229", 
      "ID_230", 
      "ID_231", 
      "ID_232", 
      "ID_233", 
      "ID_234", 
      "ID_235", 
      "ID_236", 
      "ID_237", 
      "ID_238", 
      "ID_239", 
      "ID_240", 
      "ID_241", 
      "ID_242", 
      "ID_243", 
      "ID_244", 
      "ID_245", 
      "ID_246", 
      "ID_247", 
      "ID_248", 
      "ID_249", 
      "ID_250", 
      "ID_251", 
      "ID_252", 
      "ID_253", 
      "ID_254", 
      "ID_255", 
      "ID_256", 
      "ID_257", 
      "ID_258", 
      "ID_259", 
      "ID_260", 
      "ID_261", 
      "ID_262", 
      "ID_263", 
      "ID_264", 
      "ID_265", 
      "ID_266", 
      "ID_267", 
      "ID_268", 
      "ID_269", 
      "ID_270", 
      "ID_271", 
      "ID_272", 
      "ID_273", 
      "ID_274", 
      "ID_275", 
      "ID_276", 
      "ID_277", 
      "ID_278", 
      "ID_279", 
      "ID_280", 
      "ID_281", 
      "ID_282", 
      "ID_283", 
      "ID_284", 
      "ID_285", 
      "ID_286", 
      "ID_287", 
      "ID_288", 
      "ID_289", 
      "ID_290", 
      "ID_291", 
      "ID_292", 
      "ID_293", 
      "ID_294", 
      "ID_295", 
      "ID_296", 
      "ID_297", 
      "ID_298", 
      "ID_299", 
      "ID_300", 
      "ID_301", 
      "ID_302", 
      "ID_303", 
      "ID_304", 
      "ID_305", 
      "ID_306", 
      "ID_307", 
      "ID_308", 
      "ID_309", 
      "ID_310", 
      "ID_311", 
      "ID_312", 
      "ID_313", 
      "ID_314", 
      "ID_315", 
      "ID_316", 
      "ID_317", 
      "ID_318", 
      "ID_319", 
      "ID_320", 
      "ID_321", 
      "ID_322", 
      "ID_323", 
      "ID_324", 
      "ID_325", 
      "ID_326", 
      "ID_327", 
      "ID_328", 
      "ID_329", 
      "ID_330", 
      "ID_331", 
      "ID_332", 
      "ID_333", 
      "ID_334", 
      "ID_335", 
      "ID_336", 
      "ID_337", 
      "ID_338", 
      "ID_339", 
      "ID_340", 
      "ID_341", 
      "ID_342", 
      "ID_343", 
      "ID_344", 
      "ID_345", 
      "ID_346", 
      "ID_347", 
      "ID_348", 
      "ID_349", 
      "ID_350", 
      "ID_351", 
      "ID_352", 
      "ID_353", 
      "ID_354", 
      "ID_355", 
      "ID_356", 
      "ID_357", 
      "ID_358", 
      "ID_359", 
      "ID_360", 
      "ID_361", 
      "ID_362", 
      "ID_363", 
      "ID_364", 
      "ID_365", 
      "ID_366", 
      "ID_367", 
      "ID_368", 
      "ID_369", 
      "ID_370", 
      "ID_371", 
      "ID_372", 
      "ID_373", 
      "ID_374", 
      "ID_375", 
      "ID_376", 
      "ID_377", 
      "ID_378", 
      "ID_379", 
      "ID_380", 
      "ID_381", 
      "ID_382", 
      "ID_383", 
      "ID_384", 
      "ID_385", 
      "ID_386", 
      "ID_387", 
      "ID_388", 
      "ID_389", 
      "ID_390", 
      "ID_391", 
      "ID_392", 
      "ID_393", 
      "ID_394", 
      "ID_395", 
      "ID_396", 
      "ID_397", 
      "ID_398", 
      "ID_399", 
      "ID_400", 
      "ID_401", 
      "ID_402", 
      "ID_403", 
      "ID_404", 
      "ID_405", 
      "ID_406", 
      "ID_407", 
      "ID_408", 
      "ID_409", 
      "ID_410", 
      "ID_411", 
      "ID_412", 
      "ID_413", 
      "ID_414", 
      "ID_415", 
      "ID_416", 
      "ID_417", 
      "ID_418", 
      "ID_419", 
      "ID_420", 
      "ID_421", 
      "ID_422", 
      "ID_423", 
      "ID_424", 
      "ID_425", 
      "ID_426", 
      "ID_427", 
      "ID_428", 
      "ID_429", 
      "ID_430", 
      "ID_431", 
      "ID_432", 
      "ID_433", 
      "ID_434", 
      "ID_435", 
      "ID_436", 
      "ID_437", 
      "ID_438", 
      "ID_439", 
      "ID_440", 
      "ID_441", 
      "ID_442", 
      "ID_443", 
      "ID_444", 
      "ID_445", 
      "ID_446", 
      "ID_447", 
      "ID_448", 
      "ID_449", 
      "ID_450", 
      "ID_451", 
      "ID_452", 
      "ID_453", 
      "ID_454", 
      "ID_455", 
      "ID_456", 
      "ID_457", 
      "ID_458", 
      "ID_459", 
      "ID_460", 
      "ID_461", 
      "ID_462", 
      "ID_463", 
      "ID_464", 
      "ID_465", 
      "ID_466", 
      "ID_467", 
      "ID_468", 
      "ID_469", 
      "ID_470", 
      "ID_471", 
      "ID_472", 
      "ID_473", 
      "ID_474", 
      "ID_475", 
      "ID_476", 
      "ID_477", 
      "ID_478", 
      "ID_479", 
      "ID_480", 
      "ID_481", 
      "ID_482", 
      "ID_483", 
      "ID_484", 
      "ID_485", 
      "ID_486", 
      "ID_487", 
      "ID_488", 
      "ID_489", 
      "ID_490", 
      "ID_491", 
      "ID_492", 
      "ID_493", 
      "ID_494", 
      "ID_495", 
      "ID_496", 
      "ID_497", 
      "ID_498", 
      "ID_499", 
      "ID_500", 
      "ID_501", 
      "ID_502", 
      "ID_503", 
      "ID_504", 
      "ID_505", 
      "ID_506", 
      "ID_507", 
      "ID_508", 
      "ID_509", 
      "ID_510", 
    };
    /// <summary>
    /// Runs once, from the static field initializer in the nested holder. The Rows field
    /// initializer has already run, so Rows starts empty here and each Add appends at the next
    /// position. The 510 calls form 17 blocks of 30 rows. The second argument names the block (1 to
    /// 17), and the third counts 1 to 30 within it, so a row's position is (block - 1) * 30 + (step
    /// - 1).
    /// </summary>
    private ProductGrowthRates()
    {
      // Position 0, reached by rowIds.ID_1 or the name "ID_1". In this block the fourth argument
      // grows by close to 1.15 times per step (400, 460, 530, 610). The fifth argument also rises
      // at every step (1000, 1200, 1400, 1600, 1900).
      Rows.Add(new ProductGrowthRatesRow( "ID_1", "1", "1", "400", "1000"));
      // Position 1: (1 - 1) * 30 + (2 - 1) = 1. This matches rowIds.ID_2, the second rowNames
      // entry.
      Rows.Add(new ProductGrowthRatesRow( "ID_2", "1", "2", "460", "1200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_3", "1", "3", "530", "1400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_4", "1", "4", "610", "1600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_5", "1", "5", "700", "1900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_6", "1", "6", "800", "2300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_7", "1", "7", "930", "2700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_8", "1", "8", "1060", "3200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_9", "1", "9", "1220", "3800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_10", "1", "10", "1410", "4400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_11", "1", "11", "1620", "5200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_12", "1", "12", "1860", "6200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_13", "1", "13", "2140", "7300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_14", "1", "14", "2460", "8600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_15", "1", "15", "2830", "10100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_16", "1", "16", "3250", "12000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_17", "1", "17", "3740", "14100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_18", "1", "18", "4300", "16700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_19", "1", "19", "4950", "19700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_20", "1", "20", "5690", "23200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_21", "1", "21", "6550", "27400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_22", "1", "22", "7530", "32300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_23", "1", "23", "8660", "38100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_24", "1", "24", "9960", "45000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_25", "1", "25", "11450", "53100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_26", "1", "26", "13170", "62700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_27", "1", "27", "15140", "73900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_28", "1", "28", "17410", "87300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_29", "1", "29", "20030", "103000"));
      // Last row of block 1, at position 29. The third argument has reached "30", and the next
      // call starts block 2.
      Rows.Add(new ProductGrowthRatesRow( "ID_30", "1", "30", "23030", "121500"));
      // Block 2 begins at position (2 - 1) * 30 + (1 - 1) = 30, matching rowIds.ID_31. Its first
      // values, 600 and 1500, are above block 1's 400 and 1000, but later blocks do not keep
      // rising in that order.
      Rows.Add(new ProductGrowthRatesRow( "ID_31", "2", "1", "600", "1500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_32", "2", "2", "690", "1800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_33", "2", "3", "790", "2100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_34", "2", "4", "910", "2500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_35", "2", "5", "1050", "2900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_36", "2", "6", "1210", "3400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_37", "2", "7", "1390", "4000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_38", "2", "8", "1600", "4800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_39", "2", "9", "1840", "5600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_40", "2", "10", "2110", "6700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_41", "2", "11", "2430", "7900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_42", "2", "12", "2790", "9300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_43", "2", "13", "3210", "10900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_44", "2", "14", "3690", "12900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_45", "2", "15", "4250", "15200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_46", "2", "16", "4880", "18000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_47", "2", "17", "5610", "21200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_48", "2", "18", "6460", "25000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_49", "2", "19", "7430", "29500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_50", "2", "20", "8540", "34800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_51", "2", "21", "9820", "41100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_52", "2", "22", "11290", "48500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_53", "2", "23", "12990", "57200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_54", "2", "24", "14930", "67500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_55", "2", "25", "17180", "79700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_56", "2", "26", "19750", "94000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_57", "2", "27", "22710", "110900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_58", "2", "28", "26120", "130900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_59", "2", "29", "30040", "154400"));
      // Position 59 closes block 2 with 34550 and 182300, the highest values in that block.
      Rows.Add(new ProductGrowthRatesRow( "ID_60", "2", "30", "34550", "182300"));
      // Block 3 starts at position 60. A call to GetRow("ID_61") parses to 60 and returns this
      // row.
      Rows.Add(new ProductGrowthRatesRow( "ID_61", "3", "1", "1000", "3000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_62", "3", "2", "1150", "3500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_63", "3", "3", "1320", "4200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_64", "3", "4", "1520", "4900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_65", "3", "5", "1750", "5800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_66", "3", "6", "2010", "6900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_67", "3", "7", "2310", "8100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_68", "3", "8", "2660", "9600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_69", "3", "9", "3060", "11300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_70", "3", "10", "3520", "13300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_71", "3", "11", "4050", "15700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_72", "3", "12", "4650", "18500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_73", "3", "13", "5350", "21900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_74", "3", "14", "6150", "25800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_75", "3", "15", "7080", "30400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_76", "3", "16", "8140", "35900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_77", "3", "17", "9360", "42400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_78", "3", "18", "10760", "50000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_79", "3", "19", "12380", "59000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_80", "3", "20", "14230", "69600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_81", "3", "21", "16370", "82200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_82", "3", "22", "18820", "97000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_83", "3", "23", "21640", "114400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_84", "3", "24", "24890", "135000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_85", "3", "25", "28630", "159300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_86", "3", "26", "32920", "188000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_87", "3", "27", "37860", "221800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_88", "3", "28", "43540", "261800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_89", "3", "29", "50070", "308900"));
      // Position 89, the last row whose second argument is "3".
      Rows.Add(new ProductGrowthRatesRow( "ID_90", "3", "30", "57580", "364500"));
      // Block 4 starts at position 90. Here the fifth argument grows by about 1.18 times per step:
      // 20000, 23600, 27800.
      Rows.Add(new ProductGrowthRatesRow( "ID_91", "4", "1", "2000", "20000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_92", "4", "2", "2300", "23600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_93", "4", "3", "2640", "27800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_94", "4", "4", "3040", "32900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_95", "4", "5", "3500", "38800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_96", "4", "6", "4020", "45800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_97", "4", "7", "4630", "54000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_98", "4", "8", "5320", "63700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_99", "4", "9", "6120", "75200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_100", "4", "10", "7040", "88700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_101", "4", "11", "8090", "104700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_102", "4", "12", "9300", "123500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_103", "4", "13", "10700", "145800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_104", "4", "14", "12310", "172000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_105", "4", "15", "14150", "202900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_106", "4", "16", "16270", "239500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_107", "4", "17", "18720", "282600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_108", "4", "18", "21520", "333400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_109", "4", "19", "24750", "393500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_110", "4", "20", "28460", "464300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_111", "4", "21", "32730", "547900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_112", "4", "22", "37640", "646500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_113", "4", "23", "43290", "762800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_114", "4", "24", "49780", "900200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_115", "4", "25", "57250", "1062200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_116", "4", "26", "65840", "1253400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_117", "4", "27", "75710", "1479000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_118", "4", "28", "87070", "1745200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_119", "4", "29", "100130", "2059300"));
      // Position 119 ends block 4. Its fifth value, 2430000, is more than a hundred times the
      // block's first fifth value of 20000.
      Rows.Add(new ProductGrowthRatesRow( "ID_120", "4", "30", "115150", "2430000"));
      // Block 5 starts at position 120 = (5 - 1) * 30, matching rowIds.ID_121.
      Rows.Add(new ProductGrowthRatesRow( "ID_121", "5", "1", "3000", "30000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_122", "5", "2", "3450", "35400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_123", "5", "3", "3970", "41800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_124", "5", "4", "4560", "49300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_125", "5", "5", "5250", "58200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_126", "5", "6", "6030", "68600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_127", "5", "7", "6940", "81000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_128", "5", "8", "7980", "95600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_129", "5", "9", "9180", "112800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_130", "5", "10", "10550", "133100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_131", "5", "11", "12140", "157000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_132", "5", "12", "13960", "185300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_133", "5", "13", "16050", "218600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_134", "5", "14", "18460", "258000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_135", "5", "15", "21230", "304400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_136", "5", "16", "24410", "359200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_137", "5", "17", "28070", "423900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_138", "5", "18", "32280", "500200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_139", "5", "19", "37130", "590200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_140", "5", "20", "42700", "696400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_141", "5", "21", "49100", "821800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_142", "5", "22", "56460", "969700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_143", "5", "23", "64930", "1144300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_144", "5", "24", "74670", "1350200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_145", "5", "25", "85880", "1593300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_146", "5", "26", "98760", "1880100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_147", "5", "27", "113570", "2218500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_148", "5", "28", "130610", "2617800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_149", "5", "29", "150200", "3089000"));
      // Position 149, the last row of block 5.
      Rows.Add(new ProductGrowthRatesRow( "ID_150", "5", "30", "172730", "3645000"));
      // Block 6 starts at position 150, matching rowIds.ID_151. Its first fifth value, 150000, is
      // five times block 5's 30000.
      Rows.Add(new ProductGrowthRatesRow( "ID_151", "6", "1", "6000", "150000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_152", "6", "2", "6900", "177000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_153", "6", "3", "7930", "208900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_154", "6", "4", "9130", "246500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_155", "6", "5", "10490", "290800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_156", "6", "6", "12070", "343200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_157", "6", "7", "13880", "404900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_158", "6", "8", "15960", "477800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_159", "6", "9", "18350", "563800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_160", "6", "10", "21110", "665300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_161", "6", "11", "24270", "785100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_162", "6", "12", "27910", "926400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_163", "6", "13", "32100", "1093100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_164", "6", "14", "36920", "1289900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_165", "6", "15", "42450", "1522100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_166", "6", "16", "48820", "1796100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_167", "6", "17", "56150", "2119400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_168", "6", "18", "64570", "2500800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_169", "6", "19", "74250", "2951000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_170", "6", "20", "85390", "3482200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_171", "6", "21", "98200", "4109000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_172", "6", "22", "112930", "4848600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_173", "6", "23", "129870", "5721300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_174", "6", "24", "149350", "6751100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_175", "6", "25", "171750", "7966400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_176", "6", "26", "197510", "9400300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_177", "6", "27", "227140", "11092300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_178", "6", "28", "261210", "13089000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_179", "6", "29", "300390", "15445000"));
      // Position 179 ends block 6.
      Rows.Add(new ProductGrowthRatesRow( "ID_180", "6", "30", "345450", "18225100"));
      // Block 7 starts at position 180 = (7 - 1) * 30.
      Rows.Add(new ProductGrowthRatesRow( "ID_181", "7", "1", "8000", "200000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_182", "7", "2", "9200", "236000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_183", "7", "3", "10580", "278500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_184", "7", "4", "12170", "328600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_185", "7", "5", "13990", "387800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_186", "7", "6", "16090", "457600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_187", "7", "7", "18500", "539900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_188", "7", "8", "21280", "637100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_189", "7", "9", "24470", "751800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_190", "7", "10", "28140", "887100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_191", "7", "11", "32360", "1046800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_192", "7", "12", "37220", "1235200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_193", "7", "13", "42800", "1457500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_194", "7", "14", "49220", "1719900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_195", "7", "15", "56610", "2029400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_196", "7", "16", "65100", "2394700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_197", "7", "17", "74860", "2825800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_198", "7", "18", "86090", "3334400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_199", "7", "19", "99000", "3934700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_200", "7", "20", "113850", "4642900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_201", "7", "21", "130930", "5478600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_202", "7", "22", "150570", "6464800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_203", "7", "23", "173160", "7628400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_204", "7", "24", "199130", "9001500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_205", "7", "25", "229000", "10621800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_206", "7", "26", "263350", "12533700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_207", "7", "27", "302850", "14789800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_208", "7", "28", "348280", "17452000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_209", "7", "29", "400520", "20593300"));
      // Position 209, the end of block 7.
      Rows.Add(new ProductGrowthRatesRow( "ID_210", "7", "30", "460600", "24300100"));
      // Block 8 starts at position 210, matching rowIds.ID_211.
      Rows.Add(new ProductGrowthRatesRow( "ID_211", "8", "1", "10000", "300000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_212", "8", "2", "11500", "354000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_213", "8", "3", "13220", "417700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_214", "8", "4", "15210", "492900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_215", "8", "5", "17490", "581600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_216", "8", "6", "20110", "686300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_217", "8", "7", "23130", "809900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_218", "8", "8", "26600", "955600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_219", "8", "9", "30590", "1127700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_220", "8", "10", "35180", "1330600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_221", "8", "11", "40460", "1570200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_222", "8", "12", "46520", "1852800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_223", "8", "13", "53500", "2186300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_224", "8", "14", "61530", "2579800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_225", "8", "15", "70760", "3044200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_226", "8", "16", "81370", "3592100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_227", "8", "17", "93580", "4238700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_228", "8", "18", "107610", "5001700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_229", "8", "19", "123750", "5902000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_230", "8", "20", "142320", "6964300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_231", "8", "21", "163670", "8217900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_232", "8", "22", "188220", "9697100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_233", "8", "23", "216450", "11442600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_234", "8", "24", "248910", "13502300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_235", "8", "25", "286250", "15932700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_236", "8", "26", "329190", "18800600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_237", "8", "27", "378570", "22184700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_238", "8", "28", "435350", "26177900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_239", "8", "29", "500660", "30890000"));
      // Position 239 ends block 8.
      Rows.Add(new ProductGrowthRatesRow( "ID_240", "8", "30", "575750", "36450200"));
      // Block 9 starts at position 240 = (9 - 1) * 30.
      Rows.Add(new ProductGrowthRatesRow( "ID_241", "9", "1", "16000", "500000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_242", "9", "2", "18400", "590000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_243", "9", "3", "21160", "696200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_244", "9", "4", "24330", "821500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_245", "9", "5", "27980", "969400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_246", "9", "6", "32180", "1143900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_247", "9", "7", "37010", "1349800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_248", "9", "8", "42560", "1592700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_249", "9", "9", "48940", "1879400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_250", "9", "10", "56290", "2217700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_251", "9", "11", "64730", "2616900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_252", "9", "12", "74440", "3088000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_253", "9", "13", "85600", "3643800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_254", "9", "14", "98440", "4299700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_255", "9", "15", "113210", "5073600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_256", "9", "16", "130190", "5986900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_257", "9", "17", "149720", "7064500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_258", "9", "18", "172180", "8336100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_259", "9", "19", "198010", "9836600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_260", "9", "20", "227710", "11607200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_261", "9", "21", "261860", "13696500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_262", "9", "22", "301140", "16161900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_263", "9", "23", "346320", "19071000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_264", "9", "24", "398260", "22503800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_265", "9", "25", "458000", "26554500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_266", "9", "26", "526700", "31334300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_267", "9", "27", "605710", "36974500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_268", "9", "28", "696570", "43629900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_269", "9", "29", "801050", "51483300"));
      // Position 269, the end of block 9.
      Rows.Add(new ProductGrowthRatesRow( "ID_270", "9", "30", "921210", "60750300"));
      // Block 10 starts at position 270. Its fifth argument steps by exactly 1.18 times at first:
      // 3000000, 3540000, 4177200.
      Rows.Add(new ProductGrowthRatesRow( "ID_271", "10", "1", "40000", "3000000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_272", "10", "2", "46000", "3540000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_273", "10", "3", "52900", "4177200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_274", "10", "4", "60830", "4929100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_275", "10", "5", "69960", "5816300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_276", "10", "6", "80450", "6863300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_277", "10", "7", "92520", "8098700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_278", "10", "8", "106400", "9556400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_279", "10", "9", "122360", "11276600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_280", "10", "10", "140720", "13306400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_281", "10", "11", "161820", "15701500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_282", "10", "12", "186100", "18527800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_283", "10", "13", "214010", "21862800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_284", "10", "14", "246110", "25798100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_285", "10", "15", "283030", "30441700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_286", "10", "16", "325480", "35921200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_287", "10", "17", "374300", "42387100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_288", "10", "18", "430450", "50016700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_289", "10", "19", "495020", "59019800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_290", "10", "20", "569270", "69643300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_291", "10", "21", "654660", "82179100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_292", "10", "22", "752860", "96971300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_293", "10", "23", "865790", "114426200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_294", "10", "24", "995660", "135022900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_295", "10", "25", "1145010", "159327000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_296", "10", "26", "1316760", "188005900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_297", "10", "27", "1514270", "221846900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_298", "10", "28", "1741410", "261779400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_299", "10", "29", "2002620", "308899700"));
      // Position 299 ends block 10.
      Rows.Add(new ProductGrowthRatesRow( "ID_300", "10", "30", "2303020", "364501600"));
      // Block 11 starts at position 300. Its fourth argument steps by exactly 1.15 times at first:
      // 100000, 115000, 132250.
      Rows.Add(new ProductGrowthRatesRow( "ID_301", "11", "1", "100000", "8000000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_302", "11", "2", "115000", "9440000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_303", "11", "3", "132250", "11139200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_304", "11", "4", "152090", "13144300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_305", "11", "5", "174900", "15510200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_306", "11", "6", "201140", "18302100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_307", "11", "7", "231310", "21596400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_308", "11", "8", "266000", "25483800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_309", "11", "9", "305900", "30070900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_310", "11", "10", "351790", "35483600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_311", "11", "11", "404560", "41870700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_312", "11", "12", "465240", "49407400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_313", "11", "13", "535030", "58300700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_314", "11", "14", "615280", "68794900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_315", "11", "15", "707570", "81178000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_316", "11", "16", "813710", "95790000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_317", "11", "17", "935760", "113032200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_318", "11", "18", "1076130", "133378000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_319", "11", "19", "1237550", "157386000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_320", "11", "20", "1423180", "185715500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_321", "11", "21", "1636650", "219144300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_322", "11", "22", "1882150", "258590200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_323", "11", "23", "2164470", "305136500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_324", "11", "24", "2489150", "360061100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_325", "11", "25", "2862520", "424872100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_326", "11", "26", "3291900", "501349000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_327", "11", "27", "3785680", "591591800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_328", "11", "28", "4353530", "698078400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_329", "11", "29", "5006560", "823732500"));
      // Position 329. Its fifth argument, 972004300, is the largest literal in the table and still
      // below int.MaxValue (2147483647). Its fourth argument, 5757550, is also the largest fourth
      // value here.
      Rows.Add(new ProductGrowthRatesRow( "ID_330", "11", "30", "5757550", "972004300"));
      // Block 12 starts at position 330. Its first values, 800 and 2000, are far below block 11's
      // 100000 and 8000000, so the block number does not order the starting values.
      Rows.Add(new ProductGrowthRatesRow( "ID_331", "12", "1", "800", "2000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_332", "12", "2", "920", "2400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_333", "12", "3", "1060", "2800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_334", "12", "4", "1220", "3300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_335", "12", "5", "1400", "3900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_336", "12", "6", "1610", "4600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_337", "12", "7", "1850", "5400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_338", "12", "8", "2130", "6400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_339", "12", "9", "2450", "7500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_340", "12", "10", "2810", "8900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_341", "12", "11", "3240", "10500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_342", "12", "12", "3720", "12400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_343", "12", "13", "4280", "14600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_344", "12", "14", "4920", "17200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_345", "12", "15", "5660", "20300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_346", "12", "16", "6510", "23900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_347", "12", "17", "7490", "28300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_348", "12", "18", "8610", "33300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_349", "12", "19", "9900", "39300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_350", "12", "20", "11390", "46400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_351", "12", "21", "13090", "54800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_352", "12", "22", "15060", "64600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_353", "12", "23", "17320", "76300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_354", "12", "24", "19910", "90000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_355", "12", "25", "22900", "106200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_356", "12", "26", "26340", "125300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_357", "12", "27", "30290", "147900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_358", "12", "28", "34830", "174500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_359", "12", "29", "40050", "205900"));
      // Position 359 ends block 12.
      Rows.Add(new ProductGrowthRatesRow( "ID_360", "12", "30", "46060", "243000"));
      // Block 13 starts at position 360 = (13 - 1) * 30, matching rowIds.ID_361.
      Rows.Add(new ProductGrowthRatesRow( "ID_361", "13", "1", "2400", "25000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_362", "13", "2", "2760", "29500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_363", "13", "3", "3170", "34800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_364", "13", "4", "3650", "41100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_365", "13", "5", "4200", "48500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_366", "13", "6", "4830", "57200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_367", "13", "7", "5550", "67500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_368", "13", "8", "6380", "79600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_369", "13", "9", "7340", "94000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_370", "13", "10", "8440", "110900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_371", "13", "11", "9710", "130800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_372", "13", "12", "11170", "154400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_373", "13", "13", "12840", "182200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_374", "13", "14", "14770", "215000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_375", "13", "15", "16980", "253700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_376", "13", "16", "19530", "299300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_377", "13", "17", "22460", "353200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_378", "13", "18", "25830", "416800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_379", "13", "19", "29700", "491800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_380", "13", "20", "34160", "580400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_381", "13", "21", "39280", "684800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_382", "13", "22", "45170", "808100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_383", "13", "23", "51950", "953600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_384", "13", "24", "59740", "1125200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_385", "13", "25", "68700", "1327700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_386", "13", "26", "79010", "1566700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_387", "13", "27", "90860", "1848700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_388", "13", "28", "104480", "2181500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_389", "13", "29", "120160", "2574200"));
      // Position 389, the end of block 13.
      Rows.Add(new ProductGrowthRatesRow( "ID_390", "13", "30", "138180", "3037500"));
      // Block 14 starts at position 390, matching rowIds.ID_391.
      Rows.Add(new ProductGrowthRatesRow( "ID_391", "14", "1", "7000", "180000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_392", "14", "2", "8050", "212400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_393", "14", "3", "9260", "250600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_394", "14", "4", "10650", "295700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_395", "14", "5", "12240", "349000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_396", "14", "6", "14080", "411800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_397", "14", "7", "16190", "485900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_398", "14", "8", "18620", "573400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_399", "14", "9", "21410", "676600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_400", "14", "10", "24630", "798400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_401", "14", "11", "28320", "942100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_402", "14", "12", "32570", "1111700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_403", "14", "13", "37450", "1311800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_404", "14", "14", "43070", "1547900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_405", "14", "15", "49530", "1826500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_406", "14", "16", "56960", "2155300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_407", "14", "17", "65500", "2543200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_408", "14", "18", "75330", "3001000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_409", "14", "19", "86630", "3541200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_410", "14", "20", "99620", "4178600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_411", "14", "21", "114570", "4930700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_412", "14", "22", "131750", "5818300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_413", "14", "23", "151510", "6865600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_414", "14", "24", "174240", "8101400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_415", "14", "25", "200380", "9559600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_416", "14", "26", "230430", "11280400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_417", "14", "27", "265000", "13310800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_418", "14", "28", "304750", "15706800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_419", "14", "29", "350460", "18534000"));
      // Position 419 ends block 14.
      Rows.Add(new ProductGrowthRatesRow( "ID_420", "14", "30", "403030", "21870100"));
      // Block 15 starts at position 420 = (15 - 1) * 30.
      Rows.Add(new ProductGrowthRatesRow( "ID_421", "15", "1", "9000", "250000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_422", "15", "2", "10350", "295000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_423", "15", "3", "11900", "348100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_424", "15", "4", "13690", "410800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_425", "15", "5", "15740", "484700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_426", "15", "6", "18100", "571900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_427", "15", "7", "20820", "674900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_428", "15", "8", "23940", "796400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_429", "15", "9", "27530", "939700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_430", "15", "10", "31660", "1108900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_431", "15", "11", "36410", "1308500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_432", "15", "12", "41870", "1544000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_433", "15", "13", "48150", "1821900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_434", "15", "14", "55380", "2149800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_435", "15", "15", "63680", "2536800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_436", "15", "16", "73230", "2993400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_437", "15", "17", "84220", "3532300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_438", "15", "18", "96850", "4168100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_439", "15", "19", "111380", "4918300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_440", "15", "20", "128090", "5803600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_441", "15", "21", "147300", "6848300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_442", "15", "22", "169390", "8080900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_443", "15", "23", "194800", "9535500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_444", "15", "24", "224020", "11251900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_445", "15", "25", "257630", "13277300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_446", "15", "26", "296270", "15667200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_447", "15", "27", "340710", "18487200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_448", "15", "28", "391820", "21814900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_449", "15", "29", "450590", "25741600"));
      // Position 449, the end of block 15.
      Rows.Add(new ProductGrowthRatesRow( "ID_450", "15", "30", "518180", "30375100"));
      // Block 16 starts at position 450, matching rowIds.ID_451.
      Rows.Add(new ProductGrowthRatesRow( "ID_451", "16", "1", "12000", "400000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_452", "16", "2", "13800", "472000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_453", "16", "3", "15870", "557000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_454", "16", "4", "18250", "657200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_455", "16", "5", "20990", "775500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_456", "16", "6", "24140", "915100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_457", "16", "7", "27760", "1079800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_458", "16", "8", "31920", "1274200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_459", "16", "9", "36710", "1503500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_460", "16", "10", "42210", "1774200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_461", "16", "11", "48550", "2093500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_462", "16", "12", "55830", "2470400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_463", "16", "13", "64200", "2915000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_464", "16", "14", "73830", "3439700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_465", "16", "15", "84910", "4058900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_466", "16", "16", "97640", "4789500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_467", "16", "17", "112290", "5651600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_468", "16", "18", "129140", "6668900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_469", "16", "19", "148510", "7869300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_470", "16", "20", "170780", "9285800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_471", "16", "21", "196400", "10957200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_472", "16", "22", "225860", "12929500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_473", "16", "23", "259740", "15256800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_474", "16", "24", "298700", "18003100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_475", "16", "25", "343500", "21243600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_476", "16", "26", "395030", "25067500"));
      Rows.Add(new ProductGrowthRatesRow( "ID_477", "16", "27", "454280", "29579600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_478", "16", "28", "522420", "34903900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_479", "16", "29", "600790", "41186600"));
      // Position 479 ends block 16.
      Rows.Add(new ProductGrowthRatesRow( "ID_480", "16", "30", "690910", "48600200"));
      // Block 17, the last, starts at position 480 = (17 - 1) * 30.
      Rows.Add(new ProductGrowthRatesRow( "ID_481", "17", "1", "60000", "5000000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_482", "17", "2", "69000", "5900000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_483", "17", "3", "79350", "6962000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_484", "17", "4", "91250", "8215200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_485", "17", "5", "104940", "9693900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_486", "17", "6", "120680", "11438800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_487", "17", "7", "138780", "13497800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_488", "17", "8", "159600", "15927400"));
      Rows.Add(new ProductGrowthRatesRow( "ID_489", "17", "9", "183540", "18794300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_490", "17", "10", "211070", "22177300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_491", "17", "11", "242730", "26169200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_492", "17", "12", "279140", "30879600"));
      Rows.Add(new ProductGrowthRatesRow( "ID_493", "17", "13", "321020", "36438000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_494", "17", "14", "369170", "42996800"));
      Rows.Add(new ProductGrowthRatesRow( "ID_495", "17", "15", "424540", "50736200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_496", "17", "16", "488220", "59868700"));
      Rows.Add(new ProductGrowthRatesRow( "ID_497", "17", "17", "561460", "70645100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_498", "17", "18", "645680", "83361200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_499", "17", "19", "742530", "98366300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_500", "17", "20", "853910", "116072200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_501", "17", "21", "981990", "136965200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_502", "17", "22", "1129290", "161618900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_503", "17", "23", "1298680", "190710300"));
      Rows.Add(new ProductGrowthRatesRow( "ID_504", "17", "24", "1493490", "225038200"));
      Rows.Add(new ProductGrowthRatesRow( "ID_505", "17", "25", "1717510", "265545000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_506", "17", "26", "1975140", "313343100"));
      Rows.Add(new ProductGrowthRatesRow( "ID_507", "17", "27", "2271410", "369744900"));
      Rows.Add(new ProductGrowthRatesRow( "ID_508", "17", "28", "2612120", "436299000"));
      Rows.Add(new ProductGrowthRatesRow( "ID_509", "17", "29", "3003940", "514832800"));
      // Last Add, at position 509, matching rowIds.ID_510, the final enum member. A new row has to
      // be appended after this line, with a new enum member and rowNames entry at the end, so no
      // existing position shifts.
      Rows.Add(new ProductGrowthRatesRow( "ID_510", "17", "30", "3454530", "607502700"));
    }
    /// <summary>
    /// Holds the single instance. It is created when this class is first touched, which happens
    /// only through Instance.
    /// </summary>
    private class NestedProductGrowthRates
    {
      /// <summary>
      /// An explicit static constructor, even an empty one, stops the runtime from running the type
      /// initializer early. The table is therefore built at the first Instance access and not
      /// before. The runtime runs this initialization once, even if several threads reach it
      /// together.
      /// </summary>
      static NestedProductGrowthRates ()
      {
      }
      /// <summary>
      /// Calls the private constructor, so all 510 Add calls run during this field's
      /// initialization.
      /// </summary>
      internal static readonly ProductGrowthRates instance = new ProductGrowthRates();
    }
    /// <summary>
    /// Members take implicit values 0, 1, 2 and so on in declaration order, and those values are
    /// used as positions in Rows. Inserting, removing or reordering a member shifts the value of
    /// every member after it, so lookups would then return the wrong rows.
    /// </summary>
    public enum rowIds
    {
      /// <summary>
      /// Value 0, the first position in Rows.
      /// </summary>
      ID_1,
      /// <summary>
      /// Value 1. Each member's value is one less than its number: ID_n is n - 1.
      /// </summary>
      ID_2,
      ID_3,
      ID_4,
      ID_5,
      ID_6,
      ID_7,
      ID_8,
      ID_9,
      ID_10,
      ID_11,
      ID_12,
      ID_13,
      ID_14,
      ID_15,
      ID_16,
      ID_17,
      ID_18,
      ID_19,
      ID_20,
      ID_21,
      ID_22,
      ID_23,
      ID_24,
      ID_25,
      ID_26,
      ID_27,
      ID_28,
      ID_29,
      /// <summary>
      /// Value 29, the last member pointing into block 1.
      /// </summary>
      ID_30,
      /// <summary>
      /// Value 30, the first row of block 2.
      /// </summary>
      ID_31,
      ID_32,
      ID_33,
      ID_34,
      ID_35,
      ID_36,
      ID_37,
      ID_38,
      ID_39,
      ID_40,
      ID_41,
      ID_42,
      ID_43,
      ID_44,
      ID_45,
      ID_46,
      ID_47,
      ID_48,
      ID_49,
      ID_50,
      ID_51,
      ID_52,
      ID_53,
      ID_54,
      ID_55,
      ID_56,
      ID_57,
      ID_58,
      ID_59,
      ID_60,
      /// <summary>
      /// Value 60, the first row of block 3.
      /// </summary>
      ID_61,
      ID_62,
      ID_63,
      ID_64,
      ID_65,
      ID_66,
      ID_67,
      ID_68,
      ID_69,
      ID_70,
      ID_71,
      ID_72,
      ID_73,
      ID_74,
      ID_75,
      ID_76,
      ID_77,
      ID_78,
      ID_79,
      ID_80,
      ID_81,
      ID_82,
      ID_83,
      ID_84,
      ID_85,
      ID_86,
      ID_87,
      ID_88,
      ID_89,
      ID_90,
      /// <summary>
      /// Value 90, the first row of block 4.
      /// </summary>
      ID_91,
      ID_92,
      ID_93,
      ID_94,
      ID_95,
      ID_96,
      ID_97,
      ID_98,
      ID_99,
      ID_100,
      ID_101,
      ID_102,
      ID_103,
      ID_104,
      ID_105,
      ID_106,
      ID_107,
      ID_108,
      ID_109,
      ID_110,
      ID_111,
      ID_112,
      ID_113,
      ID_114,
      ID_115,
      ID_116,
      ID_117,
      ID_118,
      ID_119,
      ID_120,
      /// <summary>
      /// Value 120, the first row of block 5.
      /// </summary>
      ID_121,
      ID_122,
      ID_123,
      ID_124,
      ID_125,
      ID_126,
      ID_127,
      ID_128,
      ID_129,
      ID_130,
      ID_131,
      ID_132,
      ID_133,
      ID_134,
      ID_135,
      ID_136,
      ID_137,
      ID_138,
      ID_139,
      ID_140,
      ID_141,
      ID_142,
      ID_143,
      ID_144,
      ID_145,
      ID_146,
      ID_147,
      ID_148,
      ID_149,
      ID_150,
      /// <summary>
      /// Value 150, the first row of block 6.
      /// </summary>
      ID_151,
      ID_152,
      ID_153,
      ID_154,
      ID_155,
      ID_156,
      ID_157,
      ID_158,
      ID_159,
      ID_160,
      ID_161,
      ID_162,
      ID_163,
      ID_164,
      ID_165,
      ID_166,
      ID_167,
      ID_168,
      ID_169,
      ID_170,
      ID_171,
      ID_172,
      ID_173,
      ID_174,
      ID_175,
      ID_176,
      ID_177,
      ID_178,
      ID_179,
      ID_180,
      /// <summary>
      /// Value 180, the first row of block 7.
      /// </summary>
      ID_181,
      ID_182,
      ID_183,
      ID_184,
      ID_185,
      ID_186,
      ID_187,
      ID_188,
      ID_189,
      ID_190,
      ID_191,
      ID_192,
      ID_193,
      ID_194,
      ID_195,
      ID_196,
      ID_197,
      ID_198,
      ID_199,
      ID_200,
      ID_201,
      ID_202,
      ID_203,
      ID_204,
      ID_205,
      ID_206,
      ID_207,
      ID_208,
      ID_209,
      ID_210,
      /// <summary>
      /// Value 210, the first row of block 8.
      /// </summary>
      ID_211,
      ID_212,
      ID_213,
      ID_214,
      ID_215,
      ID_216,
      ID_217,
      ID_218,
      ID_219,
      ID_220,
      ID_221,
      ID_222,
      ID_223,
      ID_224,
      ID_225,
      ID_226,
      ID_227,
      ID_228,
      ID_229,
      ID_230,
      ID_231,
      ID_232,
      ID_233,
      ID_234,
      ID_235,
      ID_236,
      ID_237,
      ID_238,
      ID_239,
      ID_240,
      /// <summary>
      /// Value 240, the first row of block 9.
      /// </summary>
      ID_241,
      ID_242,
      ID_243,
      ID_244,
      ID_245,
      ID_246,
      ID_247,
      ID_248,
      ID_249,
      ID_250,
      ID_251,
      ID_252,
      ID_253,
      ID_254,
      ID_255,
      ID_256,
      ID_257,
      ID_258,
      ID_259,
      ID_260,
      ID_261,
      ID_262,
      ID_263,
      ID_264,
      ID_265,
      ID_266,
      ID_267,
      ID_268,
      ID_269,
      ID_270,
      /// <summary>
      /// Value 270, the first row of block 10.
      /// </summary>
      ID_271,
      ID_272,
      ID_273,
      ID_274,
      ID_275,
      ID_276,
      ID_277,
      ID_278,
      ID_279,
      ID_280,
      ID_281,
      ID_282,
      ID_283,
      ID_284,
      ID_285,
      ID_286,
      ID_287,
      ID_288,
      ID_289,
      ID_290,
      ID_291,
      ID_292,
      ID_293,
      ID_294,
      ID_295,
      ID_296,
      ID_297,
      ID_298,
      ID_299,
      ID_300,
      /// <summary>
      /// Value 300, the first row of block 11.
      /// </summary>
      ID_301,
      ID_302,
      ID_303,
      ID_304,
      ID_305,
      ID_306,
      ID_307,
      ID_308,
      ID_309,
      ID_310,
      ID_311,
      ID_312,
      ID_313,
      ID_314,
      ID_315,
      ID_316,
      ID_317,
      ID_318,
      ID_319,
      ID_320,
      ID_321,
      ID_322,
      ID_323,
      ID_324,
      ID_325,
      ID_326,
      ID_327,
      ID_328,
      ID_329,
      /// <summary>
      /// Value 329, the row holding the table's largest literals.
      /// </summary>
      ID_330,
      /// <summary>
      /// Value 330, the first row of block 12.
      /// </summary>
      ID_331,
      ID_332,
      ID_333,
      ID_334,
      ID_335,
      ID_336,
      ID_337,
      ID_338,
      ID_339,
      ID_340,
      ID_341,
      ID_342,
      ID_343,
      ID_344,
      ID_345,
      ID_346,
      ID_347,
      ID_348,
      ID_349,
      ID_350,
      ID_351,
      ID_352,
      ID_353,
      ID_354,
      ID_355,
      ID_356,
      ID_357,
      ID_358,
      ID_359,
      ID_360,
      /// <summary>
      /// Value 360, the first row of block 13.
      /// </summary>
      ID_361,
      ID_362,
      ID_363,
      ID_364,
      ID_365,
      ID_366,
      ID_367,
      ID_368,
      ID_369,
      ID_370,
      ID_371,
      ID_372,
      ID_373,
      ID_374,
      ID_375,
      ID_376,
      ID_377,
      ID_378,
      ID_379,
      ID_380,
      ID_381,
      ID_382,
      ID_383,
      ID_384,
      ID_385,
      ID_386,
      ID_387,
      ID_388,
      ID_389,
      ID_390,
      /// <summary>
      /// Value 390, the first row of block 14.
      /// </summary>
      ID_391,
      ID_392,
      ID_393,
      ID_394,
      ID_395,
      ID_396,
      ID_397,
      ID_398,
      ID_399,
      ID_400,
      ID_401,
      ID_402,
      ID_403,
      ID_404,
      ID_405,
      ID_406,
      ID_407,
      ID_408,
      ID_409,
      ID_410,
      ID_411,
      ID_412,
      ID_413,
      ID_414,
      ID_415,
      ID_416,
      ID_417,
      ID_418,
      ID_419,
      ID_420,
      /// <summary>
      /// Value 420, the first row of block 15.
      /// </summary>
      ID_421,
      ID_422,
      ID_423,
      ID_424,
      ID_425,
      ID_426,
      ID_427,
      ID_428,
      ID_429,
      ID_430,
      ID_431,
      ID_432,
      ID_433,
      ID_434,
      ID_435,
      ID_436,
      ID_437,
      ID_438,
      ID_439,
      ID_440,
      ID_441,
      ID_442,
      ID_443,
      ID_444,
      ID_445,
      ID_446,
      ID_447,
      ID_448,
      ID_449,
      ID_450,
      /// <summary>
      /// Value 450, the first row of block 16.
      /// </summary>
      ID_451,
      ID_452,
      ID_453,
      ID_454,
      ID_455,
      ID_456,
      ID_457,
      ID_458,
      ID_459,
      ID_460,
      ID_461,
      ID_462,
      ID_463,
      ID_464,
      ID_465,
      ID_466,
      ID_467,
      ID_468,
      ID_469,
      ID_470,
      ID_471,
      ID_472,
      ID_473,
      ID_474,
      ID_475,
      ID_476,
      ID_477,
      ID_478,
      ID_479,
      ID_480,
      /// <summary>
      /// Value 480, the first row of block 17.
      /// </summary>
      ID_481,
      ID_482,
      ID_483,
      ID_484,
      ID_485,
      ID_486,
      ID_487,
      ID_488,
      ID_489,
      ID_490,
      ID_491,
      ID_492,
      ID_493,
      ID_494,
      ID_495,
      ID_496,
      ID_497,
      ID_498,
      ID_499,
      ID_500,
      ID_501,
      ID_502,
      ID_503,
      ID_504,
      ID_505,
      ID_506,
      ID_507,
      ID_508,
      ID_509,
      /// <summary>
      /// Value 509, the last valid position, since Rows holds 510 entries.
      /// </summary>
      ID_510,
    };
    
    /// <summary>
    /// Every caller gets the same object, so any change to its public Rows list or rowNames array
    /// is seen by all of them.
    /// </summary>
    public static ProductGrowthRates Instance
    {
      get
      {
        return NestedProductGrowthRates.instance;
      }
    }
    /// <summary>
    /// Filled only by the constructor, but public and mutable. Adding, removing or sorting rows
    /// breaks the rule that the enum value equals the list position.
    /// </summary>
    public List<ProductGrowthRatesRow> Rows = new List<ProductGrowthRatesRow>();
    
    /// <summary>
    /// Looks a row up by name and returns it through the interface type.
    /// </summary>
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
        // Enum.Parse is case-sensitive, so "id_5" is rejected. It also accepts a plain number
        // string, so "7" parses to value 7 and returns Rows[7], the ID_8 row. "ID_5" parses to 4
        // and returns Rows[4].
        value = Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch(System.ArgumentException) {
        // A null name, an unknown name, or a number past the last row all raise ArgumentException
        // or a subclass of it, and all land here with the same message.
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      // Null whenever the lookup failed, so callers must check for null before use.
      return value;
    }
    
    /// <summary>
    /// Looks a row up by enum member and returns it through the interface type.
    /// </summary>
    public IGoogle2uRow GetGenRow(rowIds in_RowID)
    {   IGoogle2uRow value = null;
      try {
        // The cast turns, for example, rowIds.ID_31 into 30, which is the first row of block 2.
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    /// <summary>
    /// Same lookup as the interface overload, but returns the concrete row type, so no cast is
    /// needed to reach its members.
    /// </summary>
    public ProductGrowthRatesRow GetRow(rowIds in_RowID)
    {   ProductGrowthRatesRow value = null;
      try {
        // rowIds.ID_510 casts to 509, the last entry in Rows.
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    /// <summary>
    /// Looks a row up by name and returns the concrete row type. It follows the same parsing rules
    /// as the string GetGenRow.
    /// </summary>
    public ProductGrowthRatesRow GetRow(string in_RowString)
    { ProductGrowthRatesRow value = null;
      try {
        // "ID_61" parses to 60, and Rows[60] is the row built with second argument "3" and third
        // argument "1".
        value = Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch(System.ArgumentException) {
        // Logs the string as given, which is empty text when the name is null.
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      // Null when parsing failed, otherwise the row at the parsed position.
      return value;
    }
  }
  
}
