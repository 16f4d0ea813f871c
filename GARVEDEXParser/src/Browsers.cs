//
// Browsers.cs: Browser name identification
//


using System;
using GARVEDEX.Common;

namespace GARVEDEX.Parser
{
	/// <summary>
	/// Every method here tests the input with ExistsInString against values from kh.kl in a fixed
	/// order and acts on the first test that passes, so a string holding several tokens is decided
	/// by whichever test comes first; reordering the tests changes results.
	/// </summary>
	public static class Browsers
	{
		public static string _desktop;
		public static string _mobile;
		#region Determine User Agent
		/// <summary>
		/// Overwrites useragent with the label of the first matching branch. Null or empty input
		/// returns false and is left as is; any other input returns true, falling back to
		/// kh.kl.cs() when no test matches.
		/// </summary>
		public static bool DetermineUserAgent(ref string useragent)
		{
			if(string.IsNullOrEmpty(useragent))
				return false;
			
			if(useragent.ExistsInString(kh.kl.Cs()))
				useragent = kh.kl.CT();	
			else if(useragent.ExistsInString(kh.kl.Ct()))
				useragent = kh.kl.CU();	
			else if(useragent.ExistsInString(kh.kl.Cu()))
				useragent = kh.kl.CV();							
			else if(useragent.ExistsInString(kh.kl.Cv()))
			{
				// Inner tests refine the outer match, and with none present the outer token itself
				// becomes the label. The same CW and CX tests reappear under cH with different
				// labels, so their result depends on the outer branch.
				if(useragent.ExistsInString(kh.kl.CW()))
					useragent = kh.kl.Cw();
				else if(useragent.ExistsInString(kh.kl.CX()))
					useragent = kh.kl.Cx();
				else if(useragent.ExistsInString(kh.kl.CY()))
					useragent = kh.kl.Cy();
				else
					useragent = kh.kl.Cv();
			}
			else if(useragent.ExistsInString(kh.kl.CZ()))
				useragent = kh.kl.Cz();	
			else if(useragent.ExistsInString(kh.kl.cA()))
				useragent = kh.kl.Cz();			
			else if(useragent.ExistsInString(kh.kl.ca()))
			{
				// Seven inner tests lead to four labels, because pairs of tokens share one: cC and
				// cF both give cc, cD and cf give cd, cE and cG give ce. Anything else under ca
				// yields cg.
				if(useragent.ExistsInString(kh.kl.cB()))
					useragent = kh.kl.cb();
				else if(useragent.ExistsInString(kh.kl.cC()))
					useragent = kh.kl.cc();				
				else if(useragent.ExistsInString(kh.kl.cD()))
					useragent = kh.kl.cd();				
				else if(useragent.ExistsInString(kh.kl.cE()))
					useragent = kh.kl.ce();				
				else if(useragent.ExistsInString(kh.kl.cF()))
					useragent = kh.kl.cc();				
				else if(useragent.ExistsInString(kh.kl.cf()))
					useragent = kh.kl.cd();				
				else if(useragent.ExistsInString(kh.kl.cG()))
					useragent = kh.kl.ce();			
				else
					useragent = kh.kl.cg();				
			}
			else if(useragent.ExistsInString(kh.kl.cH()))
			{
				if(useragent.ExistsInString(kh.kl.CW()))
					useragent = kh.kl.ch();				
				else if(useragent.ExistsInString(kh.kl.CX()))
					useragent = kh.kl.cI();	
				else
					useragent = kh.kl.cH();
			}
			else if(useragent.ExistsInString(kh.kl.ci()))
				useragent = kh.kl.ci();
			else if(useragent.ExistsInString(kh.kl.cJ()))
				useragent = kh.kl.cJ();
			else if(useragent.ExistsInString(kh.kl.cj()))
				useragent = kh.kl.cj();
			else if(useragent.ExistsInString(kh.kl.cK()))
				useragent = kh.kl.cK();
			else if(useragent.ExistsInString(kh.kl.ck()))
				useragent = kh.kl.ck();
			else if(useragent.ExistsInString(kh.kl.cL()))
				useragent = kh.kl.cL();
			else if(useragent.ExistsInString(kh.kl.cl()))
				useragent = kh.kl.cl();
			else if(useragent.ExistsInString(kh.kl.cM()))
				useragent = kh.kl.cM();
			else if(useragent.ExistsInString(kh.kl.cm()))
				useragent = kh.kl.cM();
			else if(useragent.ExistsInString(kh.kl.cN()))
			{
				// Five inner tests give five distinct labels; when none matches, the label is cN
				// itself, as in the other nested branches.
				if(useragent.ExistsInString(kh.kl.cn()))
					useragent = kh.kl.cO();
				else if(useragent.ExistsInString(kh.kl.co()))
					useragent = kh.kl.cP();
				else if(useragent.ExistsInString(kh.kl.cp()))
					useragent = kh.kl.cQ();
				else if(useragent.ExistsInString(kh.kl.cq()))
					useragent = kh.kl.cR();			
				else if(useragent.ExistsInString(kh.kl.cr()))
					useragent = kh.kl.cS();
				else
					useragent = kh.kl.cN();	
			}
			else
				useragent = kh.kl.cs();
			return true;
        }
		#endregion Determine User Agent		
		
		#region Determine Desktop Browser
		/// <summary>
		/// Keeps the test order of DetermineUserAgent but drops the Cu, ci, cJ, cj, cK, ck and cN
		/// tests, so a string holding only those tokens fails here. There is no fallback label:
		/// false means either null or empty input, left unchanged, or no match, which empties
		/// useragent.
		/// </summary>
		public static bool DetermineDesktopBrowser(ref string useragent)
		{
			if(String.IsNullOrEmpty(useragent))
				return false;
			if(useragent.ExistsInString(kh.kl.Cs()))
				useragent = kh.kl.CT();	
			else if(useragent.ExistsInString(kh.kl.Ct()))
				useragent = kh.kl.CU();	
			else if(useragent.ExistsInString(kh.kl.Cv()))
			{
				if(useragent.ExistsInString(kh.kl.CW()))
					useragent = kh.kl.Cw();
				else if(useragent.ExistsInString(kh.kl.CX()))
					useragent = kh.kl.Cx();
				else if(useragent.ExistsInString(kh.kl.CY()))
					useragent = kh.kl.Cy();
				else
					useragent = kh.kl.Cv();
			}
			else if(useragent.ExistsInString(kh.kl.CZ()))
				useragent = kh.kl.Cz();	
			else if(useragent.ExistsInString(kh.kl.cA()))
				useragent = kh.kl.Cz();			
			else if(useragent.ExistsInString(kh.kl.ca()))
			{
				if(useragent.ExistsInString(kh.kl.cB()))
					useragent = kh.kl.cb();
				else if(useragent.ExistsInString(kh.kl.cC()))
					useragent = kh.kl.cc();				
				else if(useragent.ExistsInString(kh.kl.cD()))
					useragent = kh.kl.cd();				
				else if(useragent.ExistsInString(kh.kl.cE()))
					useragent = kh.kl.ce();				
				else if(useragent.ExistsInString(kh.kl.cF()))
					useragent = kh.kl.cc();				
				else if(useragent.ExistsInString(kh.kl.cf()))
					useragent = kh.kl.cd();				
				else if(useragent.ExistsInString(kh.kl.cG()))
					useragent = kh.kl.ce();			
				else
					useragent = kh.kl.cg();				
			}
			else if(useragent.ExistsInString(kh.kl.cH()))
			{
				if(useragent.ExistsInString(kh.kl.CW()))
					useragent = kh.kl.ch();				
				else if(useragent.ExistsInString(kh.kl.CX()))
					useragent = kh.kl.cI();	
				else
					useragent = kh.kl.cH();
			}
			else if(useragent.ExistsInString(kh.kl.cL()))
				useragent = kh.kl.cL();
			else if(useragent.ExistsInString(kh.kl.cl()))
				useragent = kh.kl.cl();
			else if(useragent.ExistsInString(kh.kl.cM()))
				useragent = kh.kl.cM();
			else if(useragent.ExistsInString(kh.kl.cm()))
				useragent = kh.kl.cM();
			else
			{
				// The original text is discarded before returning false, so a caller that still
				// needs it must copy it before the call.
				useragent = string.Empty;
				return false;
			}
			return true;
		}		
		#endregion Determine Desktop Browser		
		
        #region Desktop vs Mobile
        /// <summary>
        /// Returns a code and never writes useragent: 2 for null, 1 when any of the first thirteen
        /// tokens appears, 0 when any of the next eight does, and 4 otherwise, so 3 is never
        /// produced. The 1 tests run first, so a string with tokens from both groups gets 1. Every
        /// 1 token is also tested by MobileBrowser, and every 0 token except cX is an outer test of
        /// DetermineDesktopBrowser.
        /// </summary>
        public static byte DesktopVsMobile(ref string useragent)
        {
		  if(useragent == null)
			 return 2;
		  if(useragent.ExistsInString(kh.kl.ci()))
		    return 1;
		  if(useragent.ExistsInString(kh.kl.cJ()))
		    return 1; 
		  if(useragent.ExistsInString(kh.kl.ck()))
		    return 1;
		  if(useragent.ExistsInString(kh.kl.cT()))
		    return 1;
		  if(useragent.ExistsInString(kh.kl.ct()))
		    return 1;
		  if(useragent.ExistsInString(kh.kl.cU()))
		    return 1;
		  if(useragent.ExistsInString(kh.kl.cu()))
		    return 1; 
		  if(useragent.ExistsInString(kh.kl.cj()))
		    return 1;
		  if(useragent.ExistsInString(kh.kl.cV()))
		    return 1;
		  if(useragent.ExistsInString(kh.kl.cK()))
		    return 1;
		  if(useragent.ExistsInString(kh.kl.cv()))
		    return 1;
		  if(useragent.ExistsInString(kh.kl.cW()))
		    return 1;
		  if(useragent.ExistsInString(kh.kl.cw()))
		    return 1;
		  if(useragent.ExistsInString(kh.kl.ca()))
		    return 0;
		  if(useragent.ExistsInString(kh.kl.cX()))
		    return 0;
		  if(useragent.ExistsInString(kh.kl.Cv()))
		    return 0;
		  if(useragent.ExistsInString(kh.kl.cH()))
		    return 0;
		  if(useragent.ExistsInString(kh.kl.cL()))
		    return 0;
		  if(useragent.ExistsInString(kh.kl.cl()))
		    return 0;
		  if(useragent.ExistsInString(kh.kl.cM()))
		    return 0;
		  if(useragent.ExistsInString(kh.kl.cm()))
		    return 0;
		  return 4;
        }
        #endregion Desktop vs Mobile	
		
		#region Mobile Browser
		/// <summary>
		/// Unlike the other methods, an empty string passes the null check and runs the chain. A
		/// match sets useragent to the token itself or to another value: cU gives cY, cv gives cy,
		/// cW gives cZ, cw gives cz, cK gives DA, and ct gives cT. With no match it returns false
		/// and leaves useragent unchanged.
		/// </summary>
		public static bool MobileBrowser(ref string useragent)
		{
		  if(useragent == null)
			 return false;
		  // ck is tested first here but third in DesktopVsMobile. cx is the one token here that
		  // DesktopVsMobile does not test, so a string matched only by cx succeeds here yet gets 0
		  // or 4 there.
		  if(useragent.ExistsInString(kh.kl.ck()))
		    useragent = kh.kl.ck();
		  else if(useragent.ExistsInString(kh.kl.ci()))
		    useragent = kh.kl.ci();
		  else if(useragent.ExistsInString(kh.kl.cJ()))
		    useragent = kh.kl.cJ();
		  else if(useragent.ExistsInString(kh.kl.cx()))
		    useragent = kh.kl.cx();
		  else if(useragent.ExistsInString(kh.kl.cT()))
		    useragent = kh.kl.cT();
		  else if(useragent.ExistsInString(kh.kl.cU()))
		    useragent = kh.kl.cY();
		  else if(useragent.ExistsInString(kh.kl.cu()))
		    useragent = kh.kl.cu();
		  else if(useragent.ExistsInString(kh.kl.cv()))
		    useragent = kh.kl.cy();
		  else if(useragent.ExistsInString(kh.kl.cW()))
		    useragent = kh.kl.cZ();
		  else if(useragent.ExistsInString(kh.kl.cw()))
		    useragent = kh.kl.cz();
		  else if(useragent.ExistsInString(kh.kl.cj()))
		    useragent = kh.kl.cj();
		  else if(useragent.ExistsInString(kh.kl.cV()))
		    useragent = kh.kl.cV();
		  else if(useragent.ExistsInString(kh.kl.cK()))
		    useragent = kh.kl.DA();
		  else if(useragent.ExistsInString(kh.kl.ct()))
		    useragent = kh.kl.cT();
		  else
		    return false; 
		  return true;
		}
		#endregion Mobile Browser
	}
}
