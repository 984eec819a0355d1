/*
 * Turns hits from the BridaVel text-base search into LanguagePlatform translation-memory search
 * results that hold one plain-text Text element per side. Full-segment document hits are scored
 * from their tag score. Concordance hits start at zero and are rescored by word overlap with the
 * query. They also get highlight ranges whose token numbers follow the same counting of non-empty
 * Text elements that GetSegmentTokens uses. Every helper is static and stateless; the only state
 * passed between steps is the Segment and ScoringResult objects built inside each public method.
 */
namespace Garletor.MultiTrans.TranslationProvider.Services
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;

	using Integration.Core.Interfaces;

	using LanguagePlatform.Core;
	using LanguagePlatform.Core.Tokenization;
	using LanguagePlatform.TranslationMemory;

	using BridaVel.BasicTypes;
	using BridaVel.SearchML;
	using BridaVel.Services.TextBase.Search.Contracts;

	public partial class TranslationResultsService : ITranslationResultsService
	{
		/// <summary>
		/// Returns null unless the hit is a DocumentResult flagged as a full segment. Otherwise it
		/// builds a one-element source and target, marks the unit as TM origin and uses the hit's
		/// tag score as the base score.
		/// </summary>
		public SearchResult CreateSearchResult(SearchSettings settings, Segment searchSegment, BridaVel.BasicTypes.Search.SearchResult searchResultSegment)
		{
			var translationUnit = new TranslationUnit();
			var targetSegment = new Segment();
			var searchResultSourceSegment = new Segment();
			var textsTranslated = new List<SegmentElement>();
			var textsSource = new List<SegmentElement>();
			
			var concreteResult = GetConcreteResult(searchResultSegment);
			if (concreteResult == null || !concreteResult.isFullSegment)
				return null;
			// In target concordance mode the sides are swapped: the hit's matched source becomes
			// the target text and the hit's translation becomes the source, so the searched side
			// lines up with the query.
			var translation = SmlText.getPlainText(settings.Mode != SearchMode.TargetConcordanceSearch ? searchResultSegment.translation : concreteResult.MatchedSource);

			var materializedTranslatedSegmentString = new Text() { Value = translation };
			textsTranslated.Add(materializedTranslatedSegmentString);

			var sourceSegmentString = SmlText.getPlainText(settings.Mode != SearchMode.TargetConcordanceSearch ? concreteResult.MatchedSource : searchResultSegment.translation);
			var materializedSourceSegmentString = new Text() { Value = sourceSegmentString };
			textsSource.Add(materializedSourceSegmentString);

			targetSegment.Elements.AddRange(textsTranslated);
			searchResultSourceSegment.Elements.AddRange(textsSource);

			translationUnit.SourceSegment = searchResultSourceSegment;
			translationUnit.TargetSegment = targetSegment;
			// The identifier is derived from the hash code of the new unit object with an empty
			// Guid, so it is not stable across calls.
			translationUnit.ResourceId = new PersistentObjectToken(translationUnit.GetHashCode(), Guid.Empty);
			translationUnit.Origin = TranslationUnitOrigin.TM;

			// The search segment's culture is passed as the format provider, which decides the
			// decimal separator if the tag score has to be parsed from text.
			var score = CalculateScore(concreteResult, searchSegment.Culture);

			var matchedResult = new SearchResult(translationUnit);
			
			matchedResult.ScoringResult = new ScoringResult
			{
				BaseScore = score,
			};

			return matchedResult;
		}

		/// <summary>
		/// Unlike CreateSearchResult, this never returns null. Every term hit yields a result, and
		/// its score and highlight ranges depend on the search mode.
		/// </summary>
		public SearchResult CreateConcordanceSearchResult(SearchSettings settings, Segment searchSegment, TermHit searchResultSegment)
		{
			var translationUnit = new TranslationUnit();
			var targetSegment = new Segment();
			var sourceSegment = new Segment();

			var targetSegmentElements = new List<SegmentElement>();
			var sourceSegmentElements = new List<SegmentElement>();

			var decodedTargetString = SmlText.getPlainText(settings.Mode == SearchMode.TargetConcordanceSearch ?
				searchResultSegment.SourceSegmentText : searchResultSegment.TargetSegmentText);

			var displayRequiredTargetText = new Text()
			{
				Value = decodedTargetString
			};
			targetSegmentElements.Add(displayRequiredTargetText);

			var decodedSourceString = SmlText.getPlainText(settings.Mode == SearchMode.TargetConcordanceSearch ? searchResultSegment.TargetSegmentText : searchResultSegment.SourceSegmentText);

			var displayRequiredSourceText = new Text()
			{
				Value = decodedSourceString
			};

			sourceSegmentElements.Add(displayRequiredSourceText);

			targetSegment.Elements.AddRange(targetSegmentElements);
			sourceSegment.Elements.AddRange(sourceSegmentElements);

			// The hit text selected into sourceSegment becomes the source and targetSegment the
			// target, so each mode scores and highlights the side it searched.
			translationUnit.SourceSegment = sourceSegment;
			translationUnit.TargetSegment = targetSegment;

			translationUnit.ResourceId = new PersistentObjectToken(translationUnit.GetHashCode(), Guid.Empty);
			translationUnit.Origin = TranslationUnitOrigin.TM;

			// Modes other than the two concordance cases in the switch keep this zero score and
			// get no tokens or ranges.
			var baseScore = 0;
			var matchedResult = new SearchResult(translationUnit)
			{
				ScoringResult = new ScoringResult { BaseScore = baseScore }
			};

			switch (settings.Mode)
			{
				// source concordance
				case SearchMode.ConcordanceSearch:
					// Tokens are assigned before the ranges are computed. Each range names a token
					// by its index among the non-empty Text elements, and those indices must match
					// the tokens set here.
					sourceSegment.Tokens = GetSegmentTokens(sourceSegment);
					matchedResult.ScoringResult.MatchingConcordanceRanges = GetConcordanceSegmentRanges(searchSegment, sourceSegment);
					matchedResult.ScoringResult.BaseScore = CalculateConcordanceScore(searchSegment, sourceSegment, baseScore);
					break;
				// target concordance
				case SearchMode.TargetConcordanceSearch:
					targetSegment.Tokens = GetSegmentTokens(targetSegment);
					matchedResult.ScoringResult.MatchingConcordanceRanges = GetConcordanceSegmentRanges(searchSegment, targetSegment);
					matchedResult.ScoringResult.BaseScore = CalculateConcordanceScore(searchSegment, targetSegment, baseScore);
					break;
			}
			return matchedResult;
		}

		/// <summary>
		/// Gives 100 for an exact match, 99 for a case-only difference, and otherwise the truncated
		/// mean of per-word points. It returns baseScore unchanged when no mean is taken, and 0
		/// when either segment is null.
		/// </summary>
		private static int CalculateConcordanceScore(Segment searchSegment, Segment matchedSegment, int baseScore)
		{
			if (searchSegment == null || matchedSegment == null) return 0;

			var score = baseScore;
			var searchText = searchSegment.ToPlain().Trim();
			var matchedText = matchedSegment.ToPlain().Trim();
			int exactWordsMatchScore = 100;
			int similarWordsScore = 1;

			if (string.Compare(matchedText, searchText, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				// After a case-insensitive equality, the ordinal Contains separates identical text
				// (100) from text that differs only in case (99).
				score = matchedText.Contains(searchText) ? exactWordsMatchScore : exactWordsMatchScore - similarWordsScore;
			}
			else
			{
				// Both word lists are deduplicated case-insensitively and stripped of edge
				// punctuation, so a repeated query word counts only once.
				List<string> sourceWords = GetWordsFromText(searchText);
				List<string> matchedSourceWords = GetWordsFromText(matchedText);
				var pointsOfScoresPerWord = new List<decimal>();

				decimal totalPointsOfSearchFields = 0;

				foreach (var searchWord in sourceWords)
				{
					var wordSearch = GetTrimmedText(searchWord);
					int scorePerWord = 0;
					// A case-insensitive hit gives 99 but the scan continues, because a later word
					// with identical case can still raise the result to 100 and end the loop.
					foreach (var matchedWord in matchedSourceWords)
					{
						var wordMatched = GetTrimmedText(matchedWord);
						if (string.Compare(wordMatched, wordSearch, StringComparison.InvariantCultureIgnoreCase) == 0)
						{
							if (string.CompareOrdinal(wordMatched, wordSearch) == 0)
							{
								scorePerWord = exactWordsMatchScore;
								break;
							}
							scorePerWord = exactWordsMatchScore - similarWordsScore;
						}
					}
					totalPointsOfSearchFields += scorePerWord;
					pointsOfScoresPerWord.Add(scorePerWord);
				}
				// The mean replaces baseScore only when the total points exceed the word count, so
				// a query with no matching words keeps baseScore.
				if (pointsOfScoresPerWord.Count > 0 && totalPointsOfSearchFields > pointsOfScoresPerWord.Count)
				{
					// Example: for the query "red car" against "Red car today", red scores 99 and
					// car scores 100, so 199 / 2 = 99.5 truncates to 99.
					score = Convert.ToInt32(Math.Truncate(totalPointsOfSearchFields / pointsOfScoresPerWord.Count));
				}
			}
			return score;
		}

		/// <summary>
		/// Makes a list of single token base on segment elements
		/// </summary>
		/// <param name="segment"></param>
		/// <returns></returns>
		private static List<Token> GetSegmentTokens(Segment segment)
		{
			var tokenList = new List<Token>();
			int tokenCount = 0;

			foreach (var segElem in segment.Elements)
			{
				if (segElem is Text text && !string.IsNullOrEmpty(text.Value))
				{
					// Each span is (token index, start, inclusive end) covering the whole element
					// text. For example, "abc" gives index n with range 0 to 2.
					var simpleToken = new SimpleToken(text.Value) { Span = new SegmentRange(tokenCount, 0, text.Value.Length - 1) };
					tokenList.Add(simpleToken);
					tokenCount++;
				}
			}
			return tokenList;
		}

		/// <summary>
		/// Splits the text into words
		/// </summary>
		/// <param name="text"></param>
		/// <param name="unique"></param>
		/// <returns></returns>
		private static List<string> GetWordsFromText(string text, bool unique = true)
		{
			// Punctuation is trimmed before deduplication, so "end." and "end" collapse into one
			// word when "end." is the last word.
			List<string> words = GetSimpleListOfWords(text);
			RemoveCommonPunctuationMarks(words);
			if (unique)
			{
				words = GetUniqueListOfWords(words);
			}
			return words;
		}
		/// <summary>
		/// Returns an empty string for null or whitespace-only input, and otherwise the trimmed
		/// word.
		/// </summary>
		private static string GetTrimmedText(string wordSearch)
		{
			if (string.IsNullOrEmpty(wordSearch?.Trim()))
			{
				return string.Empty;
			}
			return wordSearch.Trim();
		}

		/// <summary>
		/// Makes a list of words unique compared with new list that has unique words
		/// </summary>
		/// <param name="words"></param>
		/// <returns></returns>
		private static List<string> GetUniqueListOfWords(IEnumerable<string> words)
		{
			var uniqueWords = new List<string>();
			foreach (var word in words)
			{
				// The first spelling of a word wins, and later case variants are dropped. The
				// check is a linear scan, so the cost grows quadratically with the number of
				// words.
				if (uniqueWords.All(item => string.Compare(item, word, StringComparison.InvariantCultureIgnoreCase) != 0))
				{
					uniqueWords.Add(word);
				}
			}
			return uniqueWords;
		}

		/// <summary>
		/// Makes the text into a list of words
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		private static List<string> GetSimpleListOfWords(string text)
		{
			var words = new List<string>();

			// Consecutive separators produce empty pieces. These add no words, because only
			// non-empty buffers are appended.
			foreach (string subText in text.Split(new[] { ' ', '(', ')', '[', ']', ',', '"' }))
			{
				var word = string.Empty;
				foreach (char subch in subText.ToCharArray())
				{
					string charString = subch.ToString();
					// Any char that needs more than two UTF-8 bytes (U+0800 and above) ends the
					// current word and becomes a word of its own. For example, "abc日本" yields
					// "abc", "日", "本", while accented Latin letters stay inside their word.
					if (System.Text.Encoding.UTF8.GetByteCount(charString) > 2)
					{
						if (!string.IsNullOrEmpty(word))
						{
							words.Add(word);
						}
						word = string.Empty;
						words.Add(charString);
					}
					else
					{
						word += charString;
					}
				}
				if (!string.IsNullOrEmpty(word))
				{
					words.Add(word);
				}
			}
			return words;
		}

		/// <summary>
		/// Takes the words in find and then does an exact search in matched segment elements and follows the segment ranges
		/// </summary>
		/// <param name="searchSegment"></param>
		/// <param name="matchedSegment"></param>
		/// <returns></returns>
		private static List<SegmentRange> GetConcordanceSegmentRanges(Segment searchSegment, Segment matchedSegment)
		{
			// Ranges are grouped by query word and then by position, not sorted across the whole
			// segment.
			List<string> words = GetWordsFromText(searchSegment.ToPlain());
			var ranges = new List<SegmentRange>();
			foreach (var searchWord in words)
			{
				if (string.IsNullOrEmpty(searchWord))
				{
					continue;
				}
				// tokenNumber counts only non-empty Text elements, which mirrors the token indices
				// built in GetSegmentTokens.
				var tokenNumber = 0;
				var substrLength = searchWord.Length;
				var prevSegmentElementValue = string.Empty;
				foreach (var segElem in matchedSegment.Elements)
				{
					if (segElem is Text text && !string.IsNullOrEmpty(text.Value))
					{
						//Gets the indexOf of where the words are similar
						var indexOf = text.Value.IndexOf(searchWord, StringComparison.InvariantCultureIgnoreCase);
						while (indexOf >= 0 && indexOf < text.Value.Length)
						{
							// Example: for the word "car" in the element "Car carpet, car.", the
							// ranges kept are 0–2 and 12–14. The hit at 4 is dropped because it is
							// followed by 'p'.
							var customRange = new SegmentRange(tokenNumber, indexOf, indexOf + substrLength - 1);
							var foundFullWord = true;
							if (indexOf > 0)
							{
								var preChar = Convert.ToChar(text.Value.Substring(indexOf - 1, 1));
								if (!char.IsWhiteSpace(preChar) && !char.IsPunctuation(preChar))
								{
									foundFullWord = false;
								}
							}
							else if (prevSegmentElementValue != string.Empty)
							{
								// At the start of an element, the preceding character is taken
								// from the text of the earlier Text elements. Any non-Text
								// elements in between are ignored, so text on both sides of them
								// counts as adjacent.
								var preChar = Convert.ToChar(prevSegmentElementValue.Substring(prevSegmentElementValue.Length - 1));
								if (!char.IsWhiteSpace(preChar) && !char.IsPunctuation(preChar))
								{
									foundFullWord = false;
								}
							}

							var foundFullWordEnd = true;
							// The following character is checked whenever the match does not end
							// the element.
							if (indexOf + substrLength < text.Value.Length)
							{
								var nextChar = Convert.ToChar(text.Value.Substring(indexOf + substrLength, 1));
								if (!char.IsWhiteSpace(nextChar) && !char.IsPunctuation(nextChar))
								{
									foundFullWordEnd = false;
								}
							}

							if (foundFullWord && foundFullWordEnd)
							{
								ranges.Add(customRange);
							}
							// Searching resumes just after the current occurrence, so matches
							// never overlap. When the new index reaches the end of the text, the
							// while condition ends the loop.
							indexOf += substrLength;
							if (indexOf < text.Value.Length)
							{
								indexOf = text.Value.IndexOf(searchWord, indexOf, StringComparison.InvariantCultureIgnoreCase);
							}
						}

						tokenNumber++;
						// The accumulated text is reset for each query word, because it is
						// declared inside the outer loop.
						prevSegmentElementValue += text.Value;
					}
				}
			}
			return ranges;
		}

		/// <summary>
		/// Changes the list in place and only touches its first and last words. Only one trailing
		/// character is removed, so "word?!" becomes "word?".
		/// </summary>
		private static void RemoveCommonPunctuationMarks(IList<string> words)
		{
			var marks = new List<string> { "!", ":", ".", ";", "?", "..." };

			if ((words != null) && (words.Count > 0))
			{
				string firstWord = words[0].Trim();
				string lastWord = words[words.Count - 1].Trim();

				// The inverted Spanish question mark is stripped only when the text also ends with
				// "?". For a single word, "¿Qué?" passes through both steps and becomes "Qué".
				if (firstWord.StartsWith("¿") && lastWord.EndsWith("?"))
				{
					words[0] = words[0].Substring(words[0].IndexOf("¿", StringComparison.InvariantCultureIgnoreCase) + 1);
				}

				// lastWord was captured before the first word was edited. The text is cut at the
				// last occurrence of that mark in the current list entry, so any trailing
				// whitespace after the mark is dropped as well.
				var lastWordLastChar = lastWord.Substring(lastWord.Length - 1);
				if (marks.Contains(lastWordLastChar))
				{
					words[words.Count - 1] = words[words.Count - 1]
						.Substring(0, words[words.Count - 1]
						.LastIndexOf(lastWordLastChar, StringComparison.InvariantCultureIgnoreCase));
				}
			}
		}

		private static BridaVel.BasicTypes.Search.DocumentResult GetConcreteResult(BridaVel.BasicTypes.Search.SearchResult searchResult)
		{
			// Only document hits (text base and TM results) carry the matched source and tag score.
			return searchResult as BridaVel.BasicTypes.Search.DocumentResult;
		}

		private int CalculateScore(dynamic concreteResult, CultureInfo sourceSegmentCultureInfo)
		{
			// The tag score is read at run time from the dynamic result, scaled by 100 and
			// truncated. For example, 0.875 becomes 87.
			return Convert.ToInt32(Math.Truncate(Convert.ToDecimal(concreteResult.TagsScore, sourceSegmentCultureInfo) * 100));
		}
	}
}
