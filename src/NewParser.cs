/*
 * Parses JSON-like text into nested ArrayList and Hashtable objects whose leaves are strings,
 * numbers and literals included. parseJson drops the outer pair and hands the inside to
 * parseForArray or parseForHashTable. Each loop takes one value off the front of the remaining
 * text and cuts it away. Nested values are found with findcloseIndexFor, which tracks open
 * brackets in the shared stackOfIndex list, and recurse back into the same two methods. The
 * parsingFor pair is a flatter variant that reads only quoted keys and values.
 */
using UnityEngine;
using System.Collections;

public class NewParser : MonoBehaviour {

	/// <summary>
	/// Positions of nested opening characters pushed by findcloseIndexFor; kept across its
	/// recursive calls and cleared at the start of each parseJson.
	/// </summary>
	ArrayList stackOfIndex;
	char[] c;
	// Use this for initialization
	void Start () {
		c = new char[1];
		c[0]=',';
	}

	/// <summary>
	/// Returns an ArrayList for text in brackets or parentheses and a Hashtable for text in braces.
	/// </summary>
	public object parseJson(string data)
	{
		if(stackOfIndex==null)
			stackOfIndex=new ArrayList();
		else
			stackOfIndex.Clear();

		data=data.Trim();
		object retObject=null;
		// Text not starting with a bracket, parenthesis or brace returns null; the outer pair is
		// dropped, as for nested values.
		if(data.StartsWith("[") || data.StartsWith("("))
		{
			retObject=parseForArray(data.Substring(1,data.Length-2));
		}
		else if(data.StartsWith("{"))
		{
			retObject=parseForHashTable(data.Substring(1,data.Length-2));
		}
		return retObject;
	}

	/// <summary>
	/// Receives array content with its opening bracket already removed; each pass parses one
	/// element, appends it in order, and shortens data until nothing is left.
	/// </summary>
	object parseForArray(string data)
	{
		ArrayList arrayData = new ArrayList();
		data = data.Trim ();
		while(data!=string.Empty && data!=null)
		{
			object retObject =null;
			string intData = string.Empty;
			
			if(data.StartsWith("["))
			{
				// cIndex is the matching close, so intData spans the open bracket up to but not
				// including it: for "[1,2],3" cIndex is 4 and intData is "[1,2".
				int cIndex=findcloseIndexFor('[',']',data,0);
				intData = data.Substring(0,cIndex);

				retObject=parseForArray(intData.Substring(1));
			}
			else if(data.StartsWith("("))
			{
				int cIndex=findcloseIndexFor('(',')',data,0);
				intData = data.Substring(0,cIndex);
				retObject=parseForArray(intData.Substring(1));
			}
			else if(data.StartsWith("{"))
			{
				int cIndex=findcloseIndexFor('{','}',data,0);
				intData = data.Substring(0,cIndex);
				retObject=parseForHashTable(intData.Substring(1));
			}
			else if(data.StartsWith("\""))
			{
				int indexFor=data.IndexOf('"',1);
				intData=data.Substring(0,indexFor);
				// intData keeps the opening quote so that the extra character removeData cuts
				// skips the closing quote; the value itself has no quotes.
				retObject=intData.Substring(1);
			}
			else
			{
				// Unquoted values run up to the next comma, so "12, 3" yields "12".
				intData=defaultData(data);
				retObject=intData;
			}
			
			// Cuts through the first occurrence of the parsed text plus one character, which skips
			// a closing quote, bracket or comma; quoted and bracketed text is kept with its opening
			// character, so an empty one is cut whole. Leading separators are then dropped, so
			// "1, 2" leaves "2".
			data=removeData(data,intData);
			data=data.Trim ();
			data=customTrimMethod (data,",");
			data=customTrimMethod (data,"}");
			data=customTrimMethod (data,")");
			data=customTrimMethod (data,"]");
			data=data.Trim ();
			arrayData.Add(retObject);
		}
		return arrayData;
	}

	/// <summary>
	/// Each pass reads the first quoted key, drops everything through the first colon, then reads
	/// one value as parseForArray does. Here a nested intData holds only the inner content, so the
	/// extra character removeData cuts is the closing bracket.
	/// </summary>
	object parseForHashTable(string data)
	{
		Hashtable hTableData = new Hashtable();
		data = data.Trim ();
		while(data!=string.Empty && data!=null)
		{
			string strKey=getKeyForHashTable(data);
			data=removeKeyFieldFromData(data,strKey);
			data=data.Trim ();
			
			string intData = string.Empty;
			object value=null;
			
			if(data.StartsWith("["))
			{
				int cIndex=findcloseIndexFor('[',']',data,0);
				intData = data.Substring(1,cIndex-1);
				value=parseForArray(intData);
			}
			else if(data.StartsWith("("))
			{
				int cIndex=findcloseIndexFor('(',')',data,0);
				intData = data.Substring(1,cIndex-1);
				value=parseForArray(intData);
			}
			else if(data.StartsWith("{"))
			{
				int cIndex=findcloseIndexFor('{','}',data,0);
				intData = data.Substring(1,cIndex-1);
				value=parseForHashTable(intData);
			}
			else if(data.StartsWith("\""))
			{
				int indexFor=data.IndexOf('"',1);
				intData=data.Substring(0,indexFor);
				value=intData.Substring(1);
			}
			else
			{
				intData=defaultData(data);
				value=intData;
			}
			
			data=removeData(data,intData);
			data=data.Trim ();
			data=customTrimMethod (data,",");
			data=customTrimMethod (data,"}");
			data=customTrimMethod (data,")");
			data=customTrimMethod (data,"]");
			
			data=data.Trim ();
			// A key that appears twice makes Hashtable.Add throw ArgumentException.
			hTableData.Add(strKey,value);
		}
		return hTableData;
	}

	/// <summary>
	/// Takes the text between the first '{' and the first '}' in turn and parses each as a table of
	/// plain string pairs.
	/// </summary>
	object parsingForArray(string data)
	{
		ArrayList arrayData = new ArrayList();
		data = data.Trim ();
		while(data!=string.Empty && data!=null)
		{
			int indexStart=data.IndexOf('{');
			int indexEnd=data.IndexOf('}');
			string stringKey=data.Substring(indexStart+1,indexEnd-indexStart-1);
			arrayData.Add(parsingForHashTable(stringKey));
			data=removeData(data,stringKey);
		}
		return arrayData;
	}

	/// <summary>
	/// Alternates quoted key and quoted value, cutting data past each one; every value stays a
	/// string.
	/// </summary>
	Hashtable parsingForHashTable(string data)
	{
		Hashtable hTableData = new Hashtable();
		data = data.Trim ();
		while(data!=string.Empty && data!=null)
		{
			string strKey=getKeyForHashTable(data);
			data=removeData(data,strKey);
			string value=getValueForHashTable(data);
			data=removeData(data,value);
			hTableData.Add(strKey,value);
		}
		return hTableData;
	}

	/// <summary>
	/// Text between the first two double quotes; empty when there are fewer than two, so "\"id\":
	/// 5" gives id.
	/// </summary>
	string getKeyForHashTable(string data)
	{
		string retString=string.Empty;
		int indexOfFirstKey=data.IndexOf('"');
		if(indexOfFirstKey!=-1)
		{
			int indexOfSecondKey=data.IndexOf('"',indexOfFirstKey+1);
			if(indexOfSecondKey!=-1)
			{
				retString=data.Substring(indexOfFirstKey+1,indexOfSecondKey-indexOfFirstKey-1);
			}
		}
		return retString;
	}

	string getValueForHashTable(string data)
	{
		string retString=string.Empty;
		int indexOfFirstKey=data.IndexOf('"');
		if(indexOfFirstKey!=-1)
		{
			int indexOfSecondKey=data.IndexOf('"',indexOfFirstKey+1);
			if(indexOfSecondKey!=-1)
			{
				retString=data.Substring(indexOfFirstKey+1,indexOfSecondKey-indexOfFirstKey-1);
			}
		}
		return retString;
	}

	/// <summary>
	/// Returns what follows the first occurrence of strKey plus one more character, or empty when
	/// strKey is absent or nothing remains. An empty strKey matches at 0, so one character is
	/// dropped.
	/// </summary>
	string removeData(string data,string strKey)
	{
		int startIndex=data.IndexOf(strKey);
		if(startIndex!=-1)
		{
			startIndex+=strKey.Length+1;
			if(startIndex<data.Length)
			{
				string remainingString=data.Substring(startIndex);
				return remainingString;
			}
			else
			{
				return string.Empty;
			}
		}
		else
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Drops everything through the first colon, or returns empty when there is none.
	/// </summary>
	string removeKeyFieldFromData(string data,string strKey)
	{
		int startIndex=data.IndexOf(':');
		if(startIndex!=-1)
		{
			string remainingString=data.Substring(startIndex+1);
			return remainingString;
		}
		else
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// The comma search starts at index 1, so a leading comma stays part of the value instead of
	/// ending it at once.
	/// </summary>
	string defaultData(string data)
	{
		data = data.Trim ();
		int startIndex=data.IndexOf(',',1);
		if(startIndex!=-1)
		{
			string tempString=data.Substring(0,startIndex);
			return tempString;
		}
		else
		{
			return data;
		}
	}

	string stringData(string data)
	{
		int startIndex=data.IndexOf('"');
		string tempString=data.Substring(0,startIndex-1);
		return tempString;
	}

	/// <summary>
	/// Removes repeated copies of trimingString from the front only: ",,]x" with "," gives "]x".
	/// </summary>
	string customTrimMethod(string data,string trimingString)
	{
		int trimIndex=trimingString.Length;
		while(data.StartsWith(trimingString))
		{
			data=data.Substring(trimIndex);
		}
		return data;
	}

	/// <summary>
	/// Finds the close that matches the open at searchingIndex. An open found before the next close
	/// is pushed and the search moves on to it. Each later close pops one push, and a close met
	/// with nothing pushed is the result; -1 when no close is found. For "[[1]]" the inner '[' is
	/// pushed, the ']' at 3 pops it, and the ']' at 4 is returned.
	/// </summary>
	int findcloseIndexFor( char openingString,char closingString,string data, int searchingIndex)
	{
		int ind=-1;
		int openingCount = data.IndexOf(openingString,searchingIndex+1);
		int closingCount = data.IndexOf(closingString,searchingIndex);

		if(openingCount != -1 && openingCount < closingCount)
		{
			stackOfIndex.Add(openingCount.ToString());
			return findcloseIndexFor(openingString,closingString,data,openingCount);
		}
		else if(closingCount != -1)
		{
			if(stackOfIndex.Count==0)
			{
				return closingCount;
			}
			else
			{
				stackOfIndex.RemoveAt(stackOfIndex.Count-1);
				return findcloseIndexFor(openingString,closingString,data,closingCount+1);
			}
		}

		return ind;
	}
	/// <summary>
	/// Walks nested ArrayList and Hashtable values recursively by matching their type names; other
	/// leaves are passed over.
	/// </summary>
	void displayArrayList(ArrayList list)
	{
		for (int i=0; i<list.Count; i++) {
			object retObj=list[i];
			if(retObj.GetType().ToString()=="System.Collections.Hashtable")
			{
				displayHashTable((Hashtable)retObj);
			}
			if(retObj.GetType().ToString()=="System.Collections.ArrayList")
			{
				displayArrayList((ArrayList)retObj);
			}
		}
	}

	void displayHashTable(Hashtable hTable)
	{
		foreach (string key in hTable.Keys) {
			object retObj=hTable[key];
			if(retObj.GetType().ToString()=="System.Collections.Hashtable")
			{
				displayHashTable((Hashtable)retObj);
			}
			if(retObj.GetType().ToString()=="System.Collections.ArrayList")
			{
				displayArrayList((ArrayList)retObj);
			}
		}
	}
}
