/*
 * Builds XML request documents for two LED commands: one that sends brightness, interval, mode and
 * a list of LED data strings, and one that carries only a command name. Each static method creates
 * a fresh XmlDocument with a UTF-8 declaration and a single sapietool_sapieapi root whose name
 * attribute selects the command. Parameters become sapietool_parameter children with name and type
 * attributes, and the value goes in as inner text. The documents are returned unserialized, so the
 * caller decides how to write or send them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;


namespace LEDEditor
{
    /// <summary>
    /// Holds no state; both methods are static and return a new document on every call.
    /// </summary>
    class CXmlFormatterLEDAPI
    {
        #region インスタンス生成
        public CXmlFormatterLEDAPI()
        {
        }
        #endregion 

        #region XML生成

        /// <summary>
        /// API_ControlLEDArray
        /// </summary>
        /// <param name="bright">LEDの明るさ。</param>
        /// <param name="interval">LEDの点灯間隔。</param>
        /// <param name="mode">LEDの点灯モード。</param>
        /// <param name="ledData">LEDデータの一覧。</param>
        /// <returns>生成したXMLドキュメント。</returns>
        public static XmlDocument CreateLEDOnXml( int bright, int interval, int mode, List<string> ledData )
        {
            //新しいXMLドキュメントを作成
            XmlDocument doc = new XmlDocument();
            //宣言部分の作成
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            //ドキュメント(dec)の下に追加。
            doc.AppendChild(dec);

            //改行を作って
            XmlWhitespace crlf = doc.CreateWhitespace(Environment.NewLine);
            //それをドキュメントに追加
            doc.AppendChild(crlf);

            #region ノードの追加部

            //ルート要素に相当
            XmlElement root    = doc.CreateElement("sapietool_sapieapi");
            // The name attribute on the root is what separates this command from the UnlockLED
            // document below. Parameters follow in a fixed order: brightness, interval, mode, then
            // data.
            root.SetAttribute("name", "ControlLEDArray");
            //ルート要素をドキュメントの下に追加。
            doc.AppendChild(root);


            {//パラメータの 親=sapietool_sapieapi を作る。
                XmlElement param    = doc.CreateElement("sapietool_parameter");
                param.SetAttribute("name", "ledbright");
                param.SetAttribute("type", "long");
                // Each number goes in as its decimal text; for example, bright = 128 gives an
                // element whose inner text is 128.
                param.InnerText = bright.ToString();
                //子要素として追加。
                root.AppendChild(param);
            }

            {//パラメータの 親=sapietool_sapieapi を作る。
                XmlElement param    = doc.CreateElement("sapietool_parameter");
                param.SetAttribute("name", "ledinterval");
                param.SetAttribute("type", "long");
                param.InnerText = interval.ToString();
                //子要素として追加。
                root.AppendChild(param);
            }

            {//パラメータの 親=sapietool_sapieapi を作る。
                XmlElement param = doc.CreateElement("sapietool_parameter");
                param.SetAttribute("name", "ledmode");
                param.SetAttribute("type", "long");
                param.InnerText = mode.ToString();
                //子要素として追加。
                root.AppendChild(param);
            }

            // Adds one leddata element per list entry, in list order. An empty list yields none,
            // and a null list throws at Count. Entries are written as they are, so a list of "0F"
            // and "A0" produces two elements with those texts.
            for( int i=0; i<ledData.Count; i++ )
            {//パラメータの 親=sapietool_sapieapi を作る。
                XmlElement param    = doc.CreateElement("sapietool_parameter");
                param.SetAttribute("name", "leddata");
                param.SetAttribute("type", "string");
                param.InnerText = ledData[i].ToString();
                //子要素として追加。
                root.AppendChild(param);
            }

            // crlf is already a child of doc, so AppendChild moves it rather than adding a copy;
            // the one newline ends up after the root element, not after the declaration.
            doc.AppendChild( crlf );

            #endregion

            return doc;
        }


        /// <summary>
        /// API_UnlockLED
        /// </summary>
        /// <returns>生成したXMLドキュメント。</returns>
        public static XmlDocument CreateLEDOffXml()
        {
            //新しいXMLドキュメントを作成
            XmlDocument doc = new XmlDocument();
            //宣言部分の作成
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            //ドキュメント(dec)の下に追加。
            doc.AppendChild(dec);

            //改行を作って
            XmlWhitespace crlf = doc.CreateWhitespace(Environment.NewLine);
            //それをドキュメントに追加
            doc.AppendChild(crlf);

            #region ノードの追加部

            //ルート要素に相当
            XmlElement root    = doc.CreateElement("sapietool_sapieapi");
            // No parameters follow; the root element named UnlockLED alone forms the request.
            root.SetAttribute("name", "UnlockLED");
            //ルート要素をドキュメントの下に追加。
            doc.AppendChild(root);

            
            // As in CreateLEDOnXml, this moves the existing newline node to the end rather than
            // adding a second one.
            doc.AppendChild( crlf );

            #endregion

            return doc;
        }

        #endregion

    }

}
