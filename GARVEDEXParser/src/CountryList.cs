/*
 * Builds, for each instance, a list of 61 strings taken from kh.kl calls in a fixed insertion
 * order, and nothing else is added or removed here. Every call used here is also a key in
 * RegionList's dictionary, so each entry has a group value there.
 */
using System.Collections.Generic;

namespace GARVEDEX.Parser
{
	public class CountryList
	{
        /// <summary>
        /// Public and mutable, so callers can change the list after construction; its order follows
        /// the Add calls below.
        /// </summary>
        public List<string> country;

        public CountryList()
        {
            country = new List<string>();
            // kh.kl.cs() comes first; it is also DetermineUserAgent's no-match label and maps to
            // itself in RegionList.
            country.Add(kh.kl.cs());
            country.Add(kh.kl.Da());
            country.Add(kh.kl.DB());
            country.Add(kh.kl.Db());
            country.Add(kh.kl.DC());
            country.Add(kh.kl.Dc());
            country.Add(kh.kl.DD());
            country.Add(kh.kl.Dd());
            country.Add(kh.kl.DE());
            country.Add(kh.kl.De());
			country.Add(kh.kl.DF());
			country.Add(kh.kl.Df());
			country.Add(kh.kl.DG());
			country.Add(kh.kl.Dg());
			country.Add(kh.kl.DH());
			country.Add(kh.kl.Dh());
			country.Add(kh.kl.DI());
			country.Add(kh.kl.Di());
			country.Add(kh.kl.DJ());
			country.Add(kh.kl.Dj());
			country.Add(kh.kl.DK());
			country.Add(kh.kl.Dk());
			country.Add(kh.kl.DL());
			country.Add(kh.kl.Dl());
			country.Add(kh.kl.DM());
			country.Add(kh.kl.Dm());
			country.Add(kh.kl.DN());
			country.Add(kh.kl.Dn());
			country.Add(kh.kl.DO());
			country.Add(kh.kl.Do());
			country.Add(kh.kl.DP());
			country.Add(kh.kl.Dp());
			country.Add(kh.kl.DQ());
			country.Add(kh.kl.Dq());
			country.Add(kh.kl.DR());
			country.Add(kh.kl.Dr());
			country.Add(kh.kl.DS());
			country.Add(kh.kl.Ds());
			country.Add(kh.kl.DT());
			country.Add(kh.kl.Dt());
			country.Add(kh.kl.DU());
			country.Add(kh.kl.Du());
			country.Add(kh.kl.DV());
			country.Add(kh.kl.Dv());
			country.Add(kh.kl.DW());
			country.Add(kh.kl.Dw());
			country.Add(kh.kl.DX());
			country.Add(kh.kl.Dx());
			country.Add(kh.kl.DY());
			country.Add(kh.kl.Dy());
			country.Add(kh.kl.DZ());
			country.Add(kh.kl.Dz());
			country.Add(kh.kl.dA());
			country.Add(kh.kl.da());
			country.Add(kh.kl.dB());
			country.Add(kh.kl.db());
			country.Add(kh.kl.dC());
			country.Add(kh.kl.dc());
			country.Add(kh.kl.dD());
			country.Add(kh.kl.dd());
			country.Add(kh.kl.dE());						
        }		
	}
}
