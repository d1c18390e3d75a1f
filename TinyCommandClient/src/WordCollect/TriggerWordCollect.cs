/*
 * Normalizes katakana words, converts them to phoneme strings and scores them. Normalize rewrites
 * the input repeatedly until it stops changing: ASCII and unrecognized characters are dropped, a
 * leading ー is removed, and ッッ and ッー pairs are collapsed. VerifyKatakana and KatakanaToPhoneme
 * report whether the input was already in that form. ConvertPhoneme is the shared lookup that
 * matches the start of a string against one table, and both Normalize and Convert walk strings
 * with it. GetVoiceSize counts characters minus small kana, ー and repeated vowels or ン, and
 * GetHitLevel combines that count with a few character tests to lower a starting level.
 */
using System;
using System.Linq;

namespace WordCollect
{
    public class TriggerWordCollect
    {
        /// <summary>
        /// カタカナチェック
        /// </summary>
        /// <param name="sIn">カタカナ文字列。</param>
        /// <param name="strKatakanaNormal">sInを読める文字並びに正規化したものが代入される。
        /// 例：「ッッ」→「ッ」、「ッー」→「ー」。読めない文字は除かれる。</param>
        /// <returns>sInが正規化結果と一致すればtrue。</returns>
        public bool VerifyKatakana(string  sIn, ref string strKatakanaNormal)
        {
            // Normalize overwrites strKatakanaNormal whatever it held before.
            Normalize(sIn, ref strKatakanaNormal);

            // Ordinal equality: "カッター" passes unchanged and returns true, while "ッッカ" normalizes
            // to "ッカ" and returns false.
            if (sIn == strKatakanaNormal)
            {
                return (true);
            }

            return (false);
        }
        /// <summary>
        /// カタカナチェックと音素変換
        /// </summary>
        /// <param name="sIn">カタカナ文字列。</param>
        /// <param name="strKatakanaNormal">sInを読める文字並びに正規化したものが代入される。
        /// 例：「ッッ」→「ッ」、「ッー」→「ー」。読めない文字は除かれる。</param>
        /// <param name="strPhoneme">正規化結果に対応するPhoneme。
        /// 代入される。　例：「サ」 →「 s a」
        /// </param>
        /// <returns>sInが正規化結果と一致すればtrue。</returns>
        public bool KatakanaToPhoneme(string sIn, ref string strKatakanaNormal, ref string strPhoneme)
        {
            Normalize(sIn, ref strKatakanaNormal);

            // The phoneme string is built from the normalized text even when the result is false,
            // so it describes what Normalize kept; "キャー" gives " ky a:".
            Convert(strKatakanaNormal, ref strPhoneme);
            
            if (sIn == strKatakanaNormal)
            {
                return (true);
            }
            return (false);
        }
        /// <summary>
        /// 音声の時間を音数で取得
        /// </summary>
        /// <param name="sIn">カタカナ文字列。</param>
        /// <returns>音数。</returns>
        public int GetVoiceSize(string sIn)
        {
            string[] renon = { "ァ", "ィ", "ゥ", "ェ", "ォ", "ャ", "ュ", "ョ", "ッ", "ヮ", "ー" };
            string[] reiziyou = { "ア", "イ", "ウ", "エ", "オ", "ン" };

            // Empty input yields 0 before the first character is read.
            if (sIn.Length == 0)
            {
                // 気を利かせて何か返しておくように
                return (0);
            }
            char[] c = sIn.ToCharArray(0, 1);
            // Only the first character decides. A string starting with an ASCII character is
            // measured by its plain length, so "abc" gives 3.
            if (true == IsAscii(c[0]))
            {
                return sIn.Length;
            }

            var r = 0;
            var mergedCount = 0;

            // Every occurrence of a small kana or ー is subtracted; "カッター" has 4 characters minus ッ
            // and ー, giving 2.
            for (int i = 0; i < renon.Length; i++)
            {//連音(ンを除く)
                if (true == sIn.Contains(renon[i]))
                {
                    r = sIn.IndexOf(renon[i], 0);
                    do
                    {
                        mergedCount++;
                        r = sIn.IndexOf(renon[i], r + renon[i].Length);
                    } while (0 < r);
                }
            }
            {
                // Each of アイウエオ and ン adds one merge for every copy that directly follows the same
                // character, so a run of identical characters counts as one. In "サアアン" the two ア
                // are adjacent, giving 4 − 1 = 3.
                var z = 0;
                var k = 0;
                // アイウエオ と ンの連続を数えて、
                for (int i = 0; i < reiziyou.Length; i++)
                {//連音
                    if (true == sIn.Contains(reiziyou[i]))
                    {
                        z = sIn.IndexOf(reiziyou[i], 0);
                        k = z;
                        do
                        {
                            k = z;
                            z = sIn.IndexOf(reiziyou[i], z + reiziyou[i].Length);
                            while (0 < z)
                            {
                                // A gap ends the current run, and the outer loop resumes from that
                                // occurrence; in "アイア" the second ア is not adjacent and adds
                                // nothing.
                                if (z != k + reiziyou[i].Length)
                                {
                                    break;
                                }
                                else
                                {
                                    mergedCount++;
                                }
                                k = z;
                                z = sIn.IndexOf(reiziyou[i], z + reiziyou[i].Length);
                            }
                        } while (0 < z);
                    }
                }
            }


            var voiceSize = sIn.Length - mergedCount;
            // Keeps the result from going below zero.
            if (0 > voiceSize)
            {
                return (0);
            }
            return (voiceSize);
        }
        /// <summary>
        /// 受付レベルを取得
        /// </summary>
        /// <param name="sIn">Katakana文字列(Normalize()結果)</param>
        /// <param name="InitLevel">初期レベル(これを減算する)</param>
        /// <param name="Level">レベル</param>
        /// <returns>音数が3未満ならfalse。</returns>
        public bool GetHitLevel(string sIn, int InitLevel, ref int Level)
        {
            // This set is used only to test the word's first character.
            string bibubebobabibubebobapipupepopa = "ガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポ";
            string reiziyou = "アイウエオ";
            string[] ndansyouon = { "ン" };

            // Holds small kana only. ー is not in this list, so here it does not lower the level,
            // unlike in GetVoiceSize.
            string[] itumono = { "ァ", "ィ", "ゥ", "ェ", "ォ", "ャ", "ュ", "ョ", "ッ", "ヮ" };
            string sOriginal = sIn;

            // Empty input returns false and leaves Level untouched, as does a word under three
            // counts below.
            if (0 >= sOriginal.Length)
            {
                return (false);
            }

            // 文字数
            var voiceSize = GetVoiceSize(sOriginal);
            if (3 > voiceSize)
            {
                return (false);
            }

            // Level is overwritten from InitLevel only after both early exits; each test below can
            // then subtract one.
            Level = InitLevel;
            string s = sOriginal.Substring(0, 1);

            // The first character costs one level only when it is one of アイウエオ.
            if (false == bibubebobabibubebobapipupepopa.Contains(s))
            {
                if (true == reiziyou.Contains(s))
                {
                    Level = Level - 1;
                }
            }


            // Any ン anywhere costs one level, however many times it appears.
            if (true == sOriginal.Contains(ndansyouon[0]))
            {
                Level = Level - 1;
            }


            // break limits this to one level, however many small kana there are.
            for (var k = 0; k < itumono.Length; k++)
            {
                if (true == sOriginal.Contains(itumono[k]))
                {
                    Level = Level - 1;
                    break;
                }
            }


            // Words of exactly three counts skip the vowel test.
            if (3 == voiceSize)
            {
                return (true);
            }

            // 個数をかぞえて、
            var index = 0;
            var vowelCount = 0;
            // Counts every occurrence of アイウエオ, adjacent or not.
            for (var i = 0; i < reiziyou.Length; i++)
            {//連音
                if (true == sOriginal.Contains(reiziyou.Substring(i, 1)))
                {
                    index = sOriginal.IndexOf(reiziyou.Substring(i, 1), 0);
                    do
                    {
                        vowelCount++;
                        index = sOriginal.IndexOf(reiziyou.Substring(i, 1), index + 1);
                    } while (0 < index);
                }
            }

            // 文字数の半分がアイウエオなら発音が不正確と認定
            if (vowelCount * 2 >= sOriginal.Length)
            {
                // Example: "アイウエ" has 4 counts. The first-character ア costs one, and 4 vowels × 2
                // ≥ 4 costs another, giving InitLevel − 2. No lower bound is applied, so Level can
                // go below zero.
                Level = Level - 1;
            }
            return (true);
        }

        /// <summary>
        /// 誤った文字並びの正規化
        /// </summary>
        /// <param name="sKatakanaOrg">カタカナ文字列。</param>
        /// <param name="sKatakanaNormal">各文字が読める結果を代入</param>
        private void Normalize(string sKatakanaOrg, ref string sKatakanaNormal)
        {
            // Each pass rebuilds the string from left to right, and passes repeat on their own
            // output until nothing changes. Every rewrite either keeps a matched segment or
            // shortens it, so the loop always ends.
            var sOriginal = sKatakanaOrg;
            var sNormal = "";
            do
            {
                var i = 0;
                while( i < sOriginal.Length )
                {
                    var s1 = sOriginal.Substring( i );
                    var c = s1.ToCharArray( 0, 1 );
                    // ASCII characters are dropped without being appended.
                    if( true == IsAscii( c[ 0 ] ) )
                    {
                        i++;
                        continue;
                    }

                    // 正規化が必要なものに関する処理
                    if( "" == sNormal )
                    {
                        // 先頭の「ー」は読み飛ばす。
                        var skipLength = VerifyFirstChar( s1 );
                        // This runs while nothing has been kept yet, so a ー is dropped even after
                        // dropped ASCII characters; "aー" becomes empty.
                        if( 0 < skipLength )
                        {
                            i += skipLength;
                            continue;
                        }
                    }
                    var sNormalize = "";
                    var illegalLength = NormalizeIllegalChar( s1, ref sNormalize );
                    // Replacements are shorter than the pair they replace, so a chain such as ッッッ
                    // needs more than one pass: ッッ, then ッ.
                    if( 0 < illegalLength )
                    {
                        sNormal += sNormalize;
                        i += illegalLength;
                        continue;
                    }
                    // 正規化が必要なものに関する処理終わり

                    // カタカナ→音素 変換テーブルに関する処理
                    var sConvert = "";
                    var sTmp = "";
                    var phonemeLength = ConvertPhoneme( s1, ref sTmp, ref sConvert );
                    if( 0 < phonemeLength )
                    {
                        // sTmp is the matched katakana itself, so recognized characters pass
                        // through unchanged; the phoneme is discarded here.
                        sNormal += sTmp;
                        i += phonemeLength;
                    }
                    // カタカナ→音素 変換テーブルに関する処理終わり
                    else
                    {
                        // 上記いずれでも処理できなかった文字は読み飛ばす
                        i++;
                    }
                }
                // Example: "ッッッー" becomes "ッー", then "ー", then empty because a now-leading ー is
                // dropped; the next pass confirms there is no change.
                if( sOriginal == sNormal )
                {
                    break;
                }
                sOriginal = sNormal;  // 変化がなくなるまで繰り返す
                sNormal = "";
            } while( true );

            sKatakanaNormal = sNormal;
        }
        private bool IsAscii(char c)
        {
            // Compares the UTF-16 code unit, so any character below U+0080 counts.
            if (c < 128)
            {
                return (true);
            }
            return (false);
        }
        /// <summary>
        /// 変換
        /// </summary>
        /// <param name="sKatakanaNormal">Normalize()関数の結果</param>
        /// <param name="sPhoneme">カタカナ列に対応するPhoneme。</param>
        private void Convert(string sKatakanaNormal, ref string sPhoneme)
        {
            // Starts empty. The do-while runs once even for empty input, where the lookup finds
            // nothing and the result stays empty.
            sPhoneme = "";
            var length = sKatakanaNormal.Length;
            var i = 0;
            do
            {
                var sNormalize = "";
                var sPhonemeTmp = "";
                var s1 = sKatakanaNormal.Substring(i);
                var matchLength = ConvertPhoneme(s1, ref sNormalize, ref sPhonemeTmp);
                if (0 != matchLength)
                {
                    sPhoneme = sPhoneme + sPhonemeTmp;
                    i += matchLength;
                    continue;
                }
                // A character with no table entry is skipped and contributes no phoneme.
                i++;
            } while (i < length);
        }
        /// <summary>
        /// Returns how many leading characters match an entry in the null-terminated table, or 0; ー
        /// is the only entry listed.
        /// </summary>
        private int VerifyFirstChar(string sText)
        {

            string[,] first = { { "ー", null }
			,{null,null}};
            var length = 0;
            for (var row = 0; first[row, 0] != null; row++)
            {
                var first0 = first[row, 0];
                length = first0.Length;
                if (sText.Length > first0.Length)
                {
                    sText = sText.Substring(0, length);
                }
                if (0 == sText.CompareTo(first0))
                {
                    return (length);
                }
            }
            return (0);
        }
        private int NormalizeIllegalChar(string sText, ref string sNormal)
        {
            // Each row maps a two-character pair to its replacement, and the row of nulls ends the
            // scan.
            string[,] illegal ={ {"ッッ","ッ"}
        , {"ッー","ー"}
        ,{null,null}};
            var length = 0;
            for (var row = 0; illegal[row, 0] != null; row++)
            {
                var sIllegalHen = sText;
                var sIllegal = illegal[row, 0];
                length = sIllegal.Length;
                // Only a longer input is cut to the entry length; a shorter one is compared whole
                // and cannot match.
                if (sText.Length > sIllegal.Length)
                {
                    sIllegalHen = sText.Substring(0, length);
                }
                if (0 == sIllegalHen.CompareTo(sIllegal))
                {
                    sNormal = illegal[row, 1];
                    return (length);
                }
            }
            return (0);
        }
        /// <summary>
        /// Finds the first table row that the start of sText begins with and returns that row's
        /// length, passing the katakana and phoneme out through the ref parameters. Both are reset
        /// first, so a miss leaves them empty.
        /// </summary>
        private int ConvertPhoneme(string sText, ref string sNormal, ref string sPhoneme)
        {
            sNormal = "";
            sPhoneme = "";

            // カタカナ →　音素　変換
            string[,] conv =
		{ 
			{"キャ"," ky a"} ,{"キュ"," ky u"} , {"キェ"," ky e"}, {"キョ"," ky o"}, 
			{"ギャ"," gy a"} ,{"ギュ"," gy u"} , {"ギェ"," gy e"}, {"ギョ"," gy o"}, 
			{"シャ"," sh a"} ,{"シュ"," sh u"} , {"シェ"," sh e"}, {"ショ"," sh o"}, 
			{"ジャ"," j a"}  ,{"ジュ"," j u"}  , {"ジェ"," j e"} , {"ジョ"," j o"}, 
			{"チャ"," ch a"} ,{"チュ"," ch u"} , {"チェ"," ch e"}, {"チョ"," ch o"}, 
			{"ヂャ"," j a"}  ,{"ヂュ"," j u"}  , {"ヂェ"," j e"} , {"ヂョ"," j o"}, 
			{"ニャ"," ny a"} ,{"ニュ"," ny u"} , {"ニェ"," ny e"}, {"ニョ"," ny o"}, 
			{"ヒャ"," hy a"} ,{"ヒュ"," hy u"} , {"ヒェ"," hy e"}, {"ヒョ"," hy o"}, 
			{"ビャ"," by a"} ,{"ビュ"," by u"} , {"ビェ"," by e"}, {"ビョ"," by o"}, 
			{"ピャ"," py a"} ,{"ピュ"," py u"} , {"ピェ"," py e"}, {"ピョ"," py o"}, 
			{"ミャ"," my a"} ,{"ミュ"," my u"} , {"ミェ"," my e"}, {"ミョ"," my o"}, 
			{"リャ"," ry a"} ,{"リュ"," ry u"} , {"リェ"," ry e"}, {"リョ"," ry o"}, 
			{"スィ"," s i"}  ,{"ズィ"," z i"}  , {"ティ"," t i"} , {"ディ"," d i"}, 
			{"トゥ"," t u"}  ,{"ドゥ"," d u"}  , {"ファ"," f a"} , {"フィ"," f i"}, 
			{"フェ"," f e"}  ,{"フォ"," f o"}  , {"ツァ"," ts a"}, {"ツィ"," ts i"}, 
			{"ツェ"," ts e"} ,{"ツォ"," ts o"} , {"ウィ"," w i"} , {"ウェ"," w e"}, 
			{"ウォ"," w o"} ,{"ア"," a"} ,{"イ"," i"} ,{"ウ"," u"} ,
			{"エ"," e"}, {"オ"," o"}, {"カ"," k a"}, {"キ"," k i"}, {"ク"," k u"},
			{"ケ"," k e"}, {"コ"," k o"}, {"サ"," s a"}, {"シ"," sh i"}, {"ス"," s u"}, 
			{"セ"," s e"}, {"ソ"," s o"}, {"タ"," t a"}, {"チ"," ch i"}, {"ツ"," ts u"}, 
			{"テ"," t e"}, {"ト"," t o"}, {"ナ"," n a"}, {"ニ"," n i"}, {"ヌ"," n u"}, 
			{"ネ"," n e"}, {"ノ"," n o"}, {"ハ"," h a"}, {"ヒ"," h i"}, {"フ"," f u"}, 
			{"ヘ"," h e"}, {"ホ"," h o"}, {"マ"," m a"}, {"ミ"," m i"}, {"ム"," m u"}, 
			{"メ"," m e"}, {"モ"," m o"}, {"ヤ"," y a"}, {"ユ"," y u"}, {"ヨ"," y o"}, 
			{"ラ"," r a"}, {"リ"," r i"}, {"ル"," r u"}, {"レ"," r e"}, {"ロ"," r o"}, 
			{"ワ"," w a"}, {"ヲ"," o"}, {"ン"," N"}, {"ガ"," g a"}, {"ギ"," g i"}, 
			{"グ"," g u"}, {"ゲ"," g e"}, {"ゴ"," g o"}, {"ザ"," z a"}, {"ジ"," j i"}, 
			{"ズ"," z u"}, {"ゼ"," z e"}, {"ゾ"," z o"}, {"ダ"," d a"}, {"ヂ"," j i"}, 
			{"ヅ"," z u"}, {"デ"," d e"}, {"ド"," d o"}, {"バ"," b a"}, {"ビ"," b i"}, 
			{"ブ"," b u"}, {"ベ"," b e"}, {"ボ"," b o"}, {"パ"," p a"}, {"ピ"," p i"}, 
			{"プ"," p u"}, {"ペ"," p e"}, {"ポ"," p o"}, {"ッ"," q"}, {"ー",":"}
		,{null,null}
		};


            var length = 0;
            // Two-character rows come before single ones, so "キャ" is taken over "キ" followed by
            // "ャ". Phonemes begin with a space as separator, except ー, whose ":" follows the
            // preceding vowel directly.
            for (var row = 0; conv[row, 0] != null; row++)
            {
                var sConvertHen = sText;
                var sKatakana = conv[row, 0];
                length = sKatakana.Length;
                if (sText.Length > sKatakana.Length)
                {
                    sConvertHen = sText.Substring(0, length);
                }
                if (0 == sConvertHen.CompareTo(sKatakana))
                {
                    sNormal = conv[row, 0];
                    sPhoneme = conv[row, 1];
                    return (length);
                }
            }
            return (0);
        }
    }
}
