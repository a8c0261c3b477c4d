/*
 * Builds collapsible outlining regions in an XML SyntaxEditor by re-parsing its text with
 * XmlTextReader. Start tags that are not self-closing go on a stack, and each end tag pops its
 * start tag. If the end tag is on a later line, a region is added that collapses to "<Name>". Each
 * comment gets a region that collapses to a fixed placeholder. A parse error silently ends the
 * scan, and outlining is refreshed either way. WordWrap toggles between no wrapping and word
 * wrapping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ActiproSoftware.SyntaxEditor;

namespace BuildSidekick.Tools
{	
	/// <summary>
	/// Folding XML collapse.
	/// </summary>
	public class Folding
	{
		private const string cElementFormat = "<{0}>";
		private const string cCollapsedComment = "<--...-->";

		/// <summary>
		/// Initializes a new instance of the <see cref="Folding"/> class.
		/// </summary>
		public Folding()
		{
		}

		/// <summary>
		/// Makes collapse.
		/// </summary>
		/// <param name="editor">Xml editor.</param>
		public static void UpdateFolding(SyntaxEditor editor)
		{			
			Stack startElements = new Stack();
			try
			{
				string tempXML = editor.Text;

				XmlTextReader reader = new XmlTextReader(new StringReader(tempXML));

				while (reader.Read())
				{
					switch (reader.NodeType)
					{
						case XmlNodeType.Element:

							if (!reader.IsEmptyElement)
							{
								// LinePosition is one-based and points just past '<'. For "<a>" in
								// column 1 it is 2, and 2-2 gives 0, the zero-based column of '<'.
								startElements.Push(new FoldElement(reader.Name, reader.LineNumber-1, reader.LinePosition-2));
							}
							break;

						case XmlNodeType.EndElement:

							CreateFolding(reader, (FoldElement)startElements.Pop(), editor);
							break;

						case XmlNodeType.Comment:

							CreateCommentFold(reader, editor);
							break;
					}
				}				
			}
			catch (Exception)
			{			
			}
				
			editor.RefreshOutlining();
		}

		private static void CreateFolding(XmlTextReader reader, FoldElement foldElement, SyntaxEditor editor)
		{
			int line = reader.LineNumber - 1;
			
			// Elements that open and close on the same line get no region.
			if (line > foldElement.Line)
			{
				OutliningNode node = editor.Document.Outlining.Add(new OutliningNodeParseData(string.Empty, false), GetOffsetFromLineNumberAndPos(editor, foldElement.Line, foldElement.Column));
				node.CollapsedText = string.Format(cElementFormat, foldElement.Name);
				// The end tag's name starts at LinePosition. For "</ab>" in column 1 this gives
				// 3+2-1=4, the zero-based column of '>'.
				editor.Document.Outlining.Close(node, GetOffsetFromLineNumberAndPos(editor, line, reader.LinePosition + reader.Name.Length-1));
			}
		}
		
		private static void CreateCommentFold(XmlTextReader reader, SyntaxEditor editor)
		{
			// For "<!--x-->" in column 1, the text starts at 5, so 5-5 gives 0 at '<'. The end
			// adds the text length plus 6, which lands on the final '>'.
			int startPos = GetOffsetFromLineNumberAndPos(editor, reader.LineNumber - 1, reader.LinePosition - 5);
			OutliningNode commentNode = editor.Document.Outlining.Add(new OutliningNodeParseData(string.Empty, false), startPos);
			commentNode.CollapsedText = cCollapsedComment;
			editor.Document.Outlining.Close(commentNode, startPos + reader.Value.Length + 6);
		}

		private static int GetOffsetFromLineNumberAndPos(SyntaxEditor editor, int lineNumber, int linePos)
		{
			return editor.Document.PositionToOffset(new DocumentPosition(lineNumber, linePos));
		}

		/// <summary>
		/// Toggles word wrapping of the XML editor.
		/// </summary>
		/// <param name="editorXml">XML editor.</param>
		public static void WordWrap(SyntaxEditor editorXml)
		{
			editorXml.Caret.Offset = 0;
			editorXml.SelectedView.ScrollToCaret();
			WordWrapType wwt = editorXml.WordWrap;
			editorXml.WordWrap = (wwt == WordWrapType.None) ? WordWrapType.Word : WordWrapType.None;
		}
	}
}
