/*
 * Decides whether a user-agent string is a bot and, if so, picks a label for it. It tests the
 * string with ExistsInString against fixed lists of kh.kl values, one call per entry. IsABot and
 * GetBot walk the same first-stage list in the same order: IsABot stops at the first hit with
 * true, while GetBot stops at the first hit and returns the label paired with that entry. Both
 * then fall through to a second, shorter list, which IsAnAIBot checks on its own and which IsABot
 * reaches by calling IsAnAIBot. All three methods first reject null, empty and
 * one-to-three-character input. The class keeps no state, so its methods can be called in any
 * order.
 */
namespace GARVEDEX.Parser
{
    /// <summary>
    /// Static and without fields, so each result depends only on the argument, on ExistsInString
    /// and on the kh.kl values each line tests.
    /// </summary>
    public static class Bots
    {
        /// <summary>
        /// Answers true as soon as ua contains any first-stage entry, and otherwise defers to
        /// IsAnAIBot for the second list. It never builds a label, so it is the cheaper call when
        /// only a yes or no is needed.
        /// </summary>
        public static bool IsABot(string ua)
        {
            // Null and empty input give false rather than an exception, so callers need no null
            // check of their own before asking.
            if (string.IsNullOrEmpty(ua))
            {
                return false;
            }

            // Input of one to three characters is also reported as not a bot without consulting
            // either list. For example "abc" gives false even if an entry would match it, while
            // "abcd" goes on to the checks below.
            if (ua.Length <= 3)
            {
                return false;
            }

            // Each test returns on its first hit, so for this yes/no answer the order of the lines
            // only changes how many ExistsInString calls run, not the result. The entries and
            // their order mirror GetBot's first stage line for line. An entry added here but not
            // there could make IsABot say true while GetBot returns an empty string for the same
            // input.
            if (ua.ExistsInString(kh.kl.J())) { return true; }
            if (ua.ExistsInString(kh.kl.j())) { return true; }
            if (ua.ExistsInString(kh.kl.K())) { return true; }
            if (ua.ExistsInString(kh.kl.k())) { return true; }
            if (ua.ExistsInString(kh.kl.L())) { return true; }
            if (ua.ExistsInString(kh.kl.l())) { return true; }
            if (ua.ExistsInString(kh.kl.M())) { return true; }
            if (ua.ExistsInString(kh.kl.m())) { return true; }
            if (ua.ExistsInString(kh.kl.N())) { return true; }
            if (ua.ExistsInString(kh.kl.n())) { return true; }
            if (ua.ExistsInString(kh.kl.O())) { return true; }
            if (ua.ExistsInString(kh.kl.o())) { return true; }
            if (ua.ExistsInString(kh.kl.P())) { return true; }
            if (ua.ExistsInString(kh.kl.p())) { return true; }
            if (ua.ExistsInString(kh.kl.Q())) { return true; }
            if (ua.ExistsInString(kh.kl.q())) { return true; }
            if (ua.ExistsInString(kh.kl.R())) { return true; }
            if (ua.ExistsInString(kh.kl.r())) { return true; }
            if (ua.ExistsInString(kh.kl.S())) { return true; }
            if (ua.ExistsInString(kh.kl.s())) { return true; }
            if (ua.ExistsInString(kh.kl.T())) { return true; }
            if (ua.ExistsInString(kh.kl.t())) { return true; }
            if (ua.ExistsInString(kh.kl.U())) { return true; }
            if (ua.ExistsInString(kh.kl.u())) { return true; }
            if (ua.ExistsInString(kh.kl.V())) { return true; }
            if (ua.ExistsInString(kh.kl.v())) { return true; }
            if (ua.ExistsInString(kh.kl.W())) { return true; }
            if (ua.ExistsInString(kh.kl.w())) { return true; }
            if (ua.ExistsInString(kh.kl.X())) { return true; }
            if (ua.ExistsInString(kh.kl.x())) { return true; }
            if (ua.ExistsInString(kh.kl.Y())) { return true; }
            if (ua.ExistsInString(kh.kl.y())) { return true; }
            if (ua.ExistsInString(kh.kl.Z())) { return true; }
            if (ua.ExistsInString(kh.kl.z())) { return true; }
            if (ua.ExistsInString(kh.kl.aA())) { return true; }
            if (ua.ExistsInString(kh.kl.aa())) { return true; }

            if (ua.ExistsInString(kh.kl.aB())) { return true; }
            if (ua.ExistsInString(kh.kl.ab())) { return true; }

            if (ua.ExistsInString(kh.kl.aC())) { return true; }
            if (ua.ExistsInString(kh.kl.ac())) { return true; }

            if (ua.ExistsInString(kh.kl.aD())) { return true; }
            if (ua.ExistsInString(kh.kl.ad())) { return true; }

            if (ua.ExistsInString(kh.kl.aE())) { return true; }
            if (ua.ExistsInString(kh.kl.ae())) { return true; }

            if (ua.ExistsInString(kh.kl.aF())) { return true; }
            if (ua.ExistsInString(kh.kl.af())) { return true; }

            if (ua.ExistsInString(kh.kl.aG())) { return true; }
            if (ua.ExistsInString(kh.kl.ag())) { return true; }

            if (ua.ExistsInString(kh.kl.aH())) { return true; }
            if (ua.ExistsInString(kh.kl.ah())) { return true; }

            if (ua.ExistsInString(kh.kl.aI())) { return true; }
            if (ua.ExistsInString(kh.kl.ai())) { return true; }

            if (ua.ExistsInString(kh.kl.aJ())) { return true; }
            if (ua.ExistsInString(kh.kl.aj())) { return true; }

            if (ua.ExistsInString(kh.kl.aK())) { return true; }
            if (ua.ExistsInString(kh.kl.ak())) { return true; }

            if (ua.ExistsInString(kh.kl.aL())) { return true; }
            if (ua.ExistsInString(kh.kl.al())) { return true; }

            if (ua.ExistsInString(kh.kl.aM())) { return true; }
            if (ua.ExistsInString(kh.kl.am())) { return true; }

            if (ua.ExistsInString(kh.kl.aN())) { return true; }
            if (ua.ExistsInString(kh.kl.an())) { return true; }

            if (ua.ExistsInString(kh.kl.aO())) { return true; }
            if (ua.ExistsInString(kh.kl.ao())) { return true; }

            if (ua.ExistsInString(kh.kl.aP())) { return true; }
            if (ua.ExistsInString(kh.kl.ap())) { return true; }

            if (ua.ExistsInString(kh.kl.aQ())) { return true; }
            if (ua.ExistsInString(kh.kl.aq())) { return true; }

            if (ua.ExistsInString(kh.kl.aR())) { return true; }
            if (ua.ExistsInString(kh.kl.ar())) { return true; }

            if (ua.ExistsInString(kh.kl.aS())) { return true; }
            if (ua.ExistsInString(kh.kl.@as())) { return true; }

            if (ua.ExistsInString(kh.kl.aT())) { return true; }
            if (ua.ExistsInString(kh.kl.at())) { return true; }

            if (ua.ExistsInString(kh.kl.aU())) { return true; }
            if (ua.ExistsInString(kh.kl.au())) { return true; }

            if (ua.ExistsInString(kh.kl.aV())) { return true; }
            if (ua.ExistsInString(kh.kl.av())) { return true; }

            if (ua.ExistsInString(kh.kl.aW())) { return true; }
            if (ua.ExistsInString(kh.kl.aw())) { return true; }

            if (ua.ExistsInString(kh.kl.aX())) { return true; }
            if (ua.ExistsInString(kh.kl.ax())) { return true; }

            if (ua.ExistsInString(kh.kl.aY())) { return true; }
            if (ua.ExistsInString(kh.kl.ay())) { return true; }

            if (ua.ExistsInString(kh.kl.aZ())) { return true; }
            if (ua.ExistsInString(kh.kl.az())) { return true; }

            if (ua.ExistsInString(kh.kl.BA())) { return true; }
            if (ua.ExistsInString(kh.kl.Ba())) { return true; }

            if (ua.ExistsInString(kh.kl.BB())) { return true; }
            if (ua.ExistsInString(kh.kl.Bb())) { return true; }

            if (ua.ExistsInString(kh.kl.BC())) { return true; }
            if (ua.ExistsInString(kh.kl.Bc())) { return true; }

            if (ua.ExistsInString(kh.kl.BD())) { return true; }
            if (ua.ExistsInString(kh.kl.Bd())) { return true; }

            if (ua.ExistsInString(kh.kl.BE())) { return true; }
            if (ua.ExistsInString(kh.kl.Be())) { return true; }

            if (ua.ExistsInString(kh.kl.BF())) { return true; }
            if (ua.ExistsInString(kh.kl.Bf())) { return true; }

            if (ua.ExistsInString(kh.kl.BG())) { return true; }
            if (ua.ExistsInString(kh.kl.Bg())) { return true; }

            if (ua.ExistsInString(kh.kl.BH())) { return true; }
            if (ua.ExistsInString(kh.kl.Bh())) { return true; }

            if (ua.ExistsInString(kh.kl.BI())) { return true; }
            if (ua.ExistsInString(kh.kl.Bi())) { return true; }

            if (ua.ExistsInString(kh.kl.BJ())) { return true; }
            if (ua.ExistsInString(kh.kl.Bj())) { return true; }

            if (ua.ExistsInString(kh.kl.BK())) { return true; }
            if (ua.ExistsInString(kh.kl.Bk())) { return true; }

            if (ua.ExistsInString(kh.kl.BL())) { return true; }
            if (ua.ExistsInString(kh.kl.Bl())) { return true; }

            if (ua.ExistsInString(kh.kl.BM())) { return true; }
            if (ua.ExistsInString(kh.kl.Bm())) { return true; }

            if (ua.ExistsInString(kh.kl.BN())) { return true; }
            if (ua.ExistsInString(kh.kl.Bn())) { return true; }

            if (ua.ExistsInString(kh.kl.BO())) { return true; }
            if (ua.ExistsInString(kh.kl.Bo())) { return true; }

            if (ua.ExistsInString(kh.kl.BP())) { return true; }
            if (ua.ExistsInString(kh.kl.Bp())) { return true; }

            if (ua.ExistsInString(kh.kl.BQ())) { return true; }
            if (ua.ExistsInString(kh.kl.Bq())) { return true; }

            if (ua.ExistsInString(kh.kl.BR())) { return true; }
            if (ua.ExistsInString(kh.kl.Br())) { return true; }

            if (ua.ExistsInString(kh.kl.BS())) { return true; }
            if (ua.ExistsInString(kh.kl.Bs())) { return true; }

            if (ua.ExistsInString(kh.kl.BT())) { return true; }
            if (ua.ExistsInString(kh.kl.Bt())) { return true; }

            if (ua.ExistsInString(kh.kl.BU())) { return true; }
            if (ua.ExistsInString(kh.kl.Bu())) { return true; }

            // Last first-stage entry, the same one that ends GetBot's first stage, which keeps the
            // two lists the same length.
            if (ua.ExistsInString(kh.kl.BV())) { return true; }

            // Only reached when no first-stage entry matched. IsAnAIBot repeats the null and
            // length guards, but they cannot trigger here because ua already passed the same
            // guards above.
            bool isAI = Bots.IsAnAIBot(ua);
            // isAI is true on this branch, so this returns true; a false result falls through to
            // the final return.
            if (isAI) { return isAI; }

            // Reached only when neither the first-stage list nor the AI list matched ua.
            return false;
        }

        /// <summary>
        /// Returns the label for the first entry ua contains, scanning the first-stage list before
        /// the AI list, or an empty string when nothing matches. The scan stops at the first hit,
        /// so a ua containing two entries gets the label of whichever line comes earlier.
        /// Reordering these lines therefore changes results, not just speed.
        /// </summary>
        public static string GetBot(string ua)
        {
            // The empty result for null or empty input is the same value as the no-match result at
            // the end, so callers cannot tell rejected input from input that matched nothing.
            if (string.IsNullOrEmpty(ua))
            {
                return string.Empty;
            }

            // Same three-character cutoff as IsABot and IsAnAIBot, so all three methods agree that
            // short input is not a bot.
            if (ua.Length <= 3)
            {
                return string.Empty;
            }

            // Some entries return the very value they test, as this one does with J, while others
            // return a separate kh.kl value, as on the next line. The string that is matched and
            // the label that is returned are kept apart, so changing what an entry matches does
            // not by itself change its label.
            if (ua.ExistsInString(kh.kl.J())) { return kh.kl.J(); }
            if (ua.ExistsInString(kh.kl.j())) { return kh.kl.Bv(); }
            if (ua.ExistsInString(kh.kl.K())) { return kh.kl.BW(); }
            if (ua.ExistsInString(kh.kl.k())) { return kh.kl.Bw(); }
            if (ua.ExistsInString(kh.kl.L())) { return kh.kl.BX(); }
            if (ua.ExistsInString(kh.kl.l())) { return kh.kl.l(); }
            if (ua.ExistsInString(kh.kl.M())) { return kh.kl.Bx(); }
            if (ua.ExistsInString(kh.kl.m())) { return kh.kl.BY(); }
            if (ua.ExistsInString(kh.kl.N())) { return kh.kl.By(); }
            if (ua.ExistsInString(kh.kl.n())) { return kh.kl.BZ(); }
            if (ua.ExistsInString(kh.kl.O())) { return kh.kl.Bz(); }
            if (ua.ExistsInString(kh.kl.o())) { return kh.kl.bA(); }
            if (ua.ExistsInString(kh.kl.P())) { return kh.kl.ba(); }
            if (ua.ExistsInString(kh.kl.p())) { return kh.kl.bB(); }
            if (ua.ExistsInString(kh.kl.Q())) { return kh.kl.bb(); }
            if (ua.ExistsInString(kh.kl.q())) { return kh.kl.bC(); }
            if (ua.ExistsInString(kh.kl.R())) { return kh.kl.bc(); }
            if (ua.ExistsInString(kh.kl.r())) { return kh.kl.bD(); }
            if (ua.ExistsInString(kh.kl.S())) { return kh.kl.bd(); }
            if (ua.ExistsInString(kh.kl.s())) { return kh.kl.bE(); }
            if (ua.ExistsInString(kh.kl.T())) { return kh.kl.be(); }
            if (ua.ExistsInString(kh.kl.t())) { return kh.kl.bF(); }
            if (ua.ExistsInString(kh.kl.U())) { return kh.kl.bf(); }
            if (ua.ExistsInString(kh.kl.u())) { return kh.kl.bG(); }
            if (ua.ExistsInString(kh.kl.V())) { return kh.kl.bg(); }
            if (ua.ExistsInString(kh.kl.v())) { return kh.kl.bH(); }
            if (ua.ExistsInString(kh.kl.W())) { return kh.kl.bh(); }
            if (ua.ExistsInString(kh.kl.w())) { return kh.kl.bI(); }
            if (ua.ExistsInString(kh.kl.X())) { return kh.kl.bi(); }
            if (ua.ExistsInString(kh.kl.x())) { return kh.kl.bJ(); }
            if (ua.ExistsInString(kh.kl.Y())) { return kh.kl.bj(); }
            if (ua.ExistsInString(kh.kl.y())) { return kh.kl.bK(); }
            if (ua.ExistsInString(kh.kl.Z())) { return kh.kl.bk(); }
            if (ua.ExistsInString(kh.kl.z())) { return kh.kl.bL(); }
            if (ua.ExistsInString(kh.kl.aA())) { return kh.kl.bl(); }
            if (ua.ExistsInString(kh.kl.aa())) { return kh.kl.bM(); }

            if (ua.ExistsInString(kh.kl.aB())) { return kh.kl.aB(); }
            if (ua.ExistsInString(kh.kl.ab())) { return kh.kl.bm(); }

            if (ua.ExistsInString(kh.kl.aC())) { return kh.kl.bN(); }
            if (ua.ExistsInString(kh.kl.ac())) { return kh.kl.bn(); }

            if (ua.ExistsInString(kh.kl.aD())) { return kh.kl.bO(); }
            if (ua.ExistsInString(kh.kl.ad())) { return kh.kl.bo(); }

            if (ua.ExistsInString(kh.kl.aE())) { return kh.kl.bP(); }
            if (ua.ExistsInString(kh.kl.ae())) { return kh.kl.bp(); }

            if (ua.ExistsInString(kh.kl.aF())) { return kh.kl.bQ(); }
            if (ua.ExistsInString(kh.kl.af())) { return kh.kl.bq(); }

            if (ua.ExistsInString(kh.kl.aG())) { return kh.kl.bR(); }
            if (ua.ExistsInString(kh.kl.ag())) { return kh.kl.br(); }

            if (ua.ExistsInString(kh.kl.aH())) { return kh.kl.bS(); }
            if (ua.ExistsInString(kh.kl.ah())) { return kh.kl.bs(); }

            if (ua.ExistsInString(kh.kl.aI())) { return kh.kl.bT(); }
            if (ua.ExistsInString(kh.kl.ai())) { return kh.kl.bt(); }

            if (ua.ExistsInString(kh.kl.aJ())) { return kh.kl.bU(); }
            if (ua.ExistsInString(kh.kl.aj())) { return kh.kl.bu(); }

            if (ua.ExistsInString(kh.kl.aK())) { return kh.kl.bV(); }
            if (ua.ExistsInString(kh.kl.ak())) { return kh.kl.bv(); }

            if (ua.ExistsInString(kh.kl.aL())) { return kh.kl.bW(); }
            if (ua.ExistsInString(kh.kl.al())) { return kh.kl.bw(); }

            // Both entries of this pair return their own tested value, unlike the pairs just
            // before and after them, which map to separate label values.
            if (ua.ExistsInString(kh.kl.aM())) { return kh.kl.aM(); }
            if (ua.ExistsInString(kh.kl.am())) { return kh.kl.am(); }

            if (ua.ExistsInString(kh.kl.aN())) { return kh.kl.bX(); }
            if (ua.ExistsInString(kh.kl.an())) { return kh.kl.bx(); }

            if (ua.ExistsInString(kh.kl.aO())) { return kh.kl.aO(); }
            if (ua.ExistsInString(kh.kl.ao())) { return kh.kl.ao(); }

            if (ua.ExistsInString(kh.kl.aP())) { return kh.kl.bY(); }
            if (ua.ExistsInString(kh.kl.ap())) { return kh.kl.by(); }

            if (ua.ExistsInString(kh.kl.aQ())) { return kh.kl.bZ(); }
            if (ua.ExistsInString(kh.kl.aq())) { return kh.kl.bz(); }

            if (ua.ExistsInString(kh.kl.aR())) { return kh.kl.CA(); }
            if (ua.ExistsInString(kh.kl.ar())) { return kh.kl.Ca(); }

            if (ua.ExistsInString(kh.kl.aS())) { return kh.kl.CB(); }
            if (ua.ExistsInString(kh.kl.@as())) { return kh.kl.Cb(); }

            if (ua.ExistsInString(kh.kl.aT())) { return kh.kl.CC(); }
            if (ua.ExistsInString(kh.kl.at())) { return kh.kl.Cc(); }

            if (ua.ExistsInString(kh.kl.aU())) { return kh.kl.aU(); }
            if (ua.ExistsInString(kh.kl.au())) { return kh.kl.CD(); }

            if (ua.ExistsInString(kh.kl.aV())) { return kh.kl.Cd(); }
            if (ua.ExistsInString(kh.kl.av())) { return kh.kl.CE(); }

            if (ua.ExistsInString(kh.kl.aW())) { return kh.kl.Ce(); }
            if (ua.ExistsInString(kh.kl.aw())) { return kh.kl.CF(); }

            if (ua.ExistsInString(kh.kl.aX())) { return kh.kl.Cf(); }
            if (ua.ExistsInString(kh.kl.ax())) { return kh.kl.ax(); }

            if (ua.ExistsInString(kh.kl.aY())) { return kh.kl.CG(); }
            if (ua.ExistsInString(kh.kl.ay())) { return kh.kl.Cg(); }

            if (ua.ExistsInString(kh.kl.aZ())) { return kh.kl.CH(); }
            if (ua.ExistsInString(kh.kl.az())) { return kh.kl.Ch(); }

            if (ua.ExistsInString(kh.kl.BA())) { return kh.kl.CI(); }
            if (ua.ExistsInString(kh.kl.Ba())) { return kh.kl.Ci(); }

            if (ua.ExistsInString(kh.kl.BB())) { return kh.kl.CJ(); }
            if (ua.ExistsInString(kh.kl.Bb())) { return kh.kl.Cj(); }

            // From BC through Bk every entry returns its own tested value. BL on the lines after
            // them goes back to returning a separate value.
            if (ua.ExistsInString(kh.kl.BC())) { return kh.kl.BC(); }
            if (ua.ExistsInString(kh.kl.Bc())) { return kh.kl.Bc(); }

            if (ua.ExistsInString(kh.kl.BD())) { return kh.kl.BD(); }
            if (ua.ExistsInString(kh.kl.Bd())) { return kh.kl.Bd(); }

            if (ua.ExistsInString(kh.kl.BE())) { return kh.kl.BE(); }
            if (ua.ExistsInString(kh.kl.Be())) { return kh.kl.Be(); }

            if (ua.ExistsInString(kh.kl.BF())) { return kh.kl.BF(); }
            if (ua.ExistsInString(kh.kl.Bf())) { return kh.kl.Bf(); }

            if (ua.ExistsInString(kh.kl.BG())) { return kh.kl.BG(); }
            if (ua.ExistsInString(kh.kl.Bg())) { return kh.kl.Bg(); }

            if (ua.ExistsInString(kh.kl.BH())) { return kh.kl.BH(); }
            if (ua.ExistsInString(kh.kl.Bh())) { return kh.kl.Bh(); }

            if (ua.ExistsInString(kh.kl.BI())) { return kh.kl.BI(); }
            if (ua.ExistsInString(kh.kl.Bi())) { return kh.kl.Bi(); }

            if (ua.ExistsInString(kh.kl.BJ())) { return kh.kl.BJ(); }
            if (ua.ExistsInString(kh.kl.Bj())) { return kh.kl.Bj(); }

            if (ua.ExistsInString(kh.kl.BK())) { return kh.kl.BK(); }
            if (ua.ExistsInString(kh.kl.Bk())) { return kh.kl.Bk(); }

            if (ua.ExistsInString(kh.kl.BL())) { return kh.kl.CK(); }
            if (ua.ExistsInString(kh.kl.Bl())) { return kh.kl.Ck(); }

            if (ua.ExistsInString(kh.kl.BM())) { return kh.kl.BM(); }
            if (ua.ExistsInString(kh.kl.Bm())) { return kh.kl.Bm(); }

            if (ua.ExistsInString(kh.kl.BN())) { return kh.kl.BN(); }
            if (ua.ExistsInString(kh.kl.Bn())) { return kh.kl.Bn(); }

            if (ua.ExistsInString(kh.kl.BO())) { return kh.kl.BO(); }
            if (ua.ExistsInString(kh.kl.Bo())) { return kh.kl.Bo(); }

            if (ua.ExistsInString(kh.kl.BP())) { return kh.kl.BP(); }
            if (ua.ExistsInString(kh.kl.Bp())) { return kh.kl.CL(); }

            // BQ, Bq and BR return Cl, CM and Cm, values the AI checks below also test and return.
            // A ua matched on these lines gets an AI-list label from the first stage. IsABot
            // reports such a ua through its own first stage without reaching IsAnAIBot.
            if (ua.ExistsInString(kh.kl.BQ())) { return kh.kl.Cl(); }
            if (ua.ExistsInString(kh.kl.Bq())) { return kh.kl.CM(); }

            if (ua.ExistsInString(kh.kl.BR())) { return kh.kl.Cm(); }
            if (ua.ExistsInString(kh.kl.Br())) { return kh.kl.Br(); }

            if (ua.ExistsInString(kh.kl.BS())) { return kh.kl.BS(); }
            if (ua.ExistsInString(kh.kl.Bs())) { return kh.kl.Bs(); }

            if (ua.ExistsInString(kh.kl.BT())) { return kh.kl.BT(); }
            if (ua.ExistsInString(kh.kl.Bt())) { return kh.kl.Bt(); }

            if (ua.ExistsInString(kh.kl.BU())) { return kh.kl.BU(); }
            if (ua.ExistsInString(kh.kl.Bu())) { return kh.kl.Bu(); }

            // Last first-stage entry, matching the last regular check in IsABot. Everything after
            // it runs only when ua contains no first-stage entry.
            if (ua.ExistsInString(kh.kl.BV())) { return kh.kl.BV(); }


            // AI
            if (ua.ExistsInString(kh.kl.Cm())) { return kh.kl.Cm(); }
            // The AI checks come after all regular checks, so keeping these entries last
            // preserves the rule that regular names take precedence. Each AI check returns the
            // matched signature itself as the name.
            if (ua.ExistsInString(kh.kl.CM())) { return kh.kl.CM(); }
            // This block tests CM before CN, while IsAnAIBot tests CN before CM. The difference
            // only shows here: a ua containing both values gets CM as its label, while IsAnAIBot
            // returns true either way.
            if (ua.ExistsInString(kh.kl.CN())) { return kh.kl.CN(); }
            if (ua.ExistsInString(kh.kl.Cl())) { return kh.kl.Cl(); }
            if (ua.ExistsInString(kh.kl.Cn())) { return kh.kl.Cn(); }
            if (ua.ExistsInString(kh.kl.CO())) { return kh.kl.CO(); }
            if (ua.ExistsInString(kh.kl.Co())) { return kh.kl.Co(); }
            if (ua.ExistsInString(kh.kl.CP())) { return kh.kl.CP(); }
            if (ua.ExistsInString(kh.kl.Cp())) { return kh.kl.Cp(); }
            if (ua.ExistsInString(kh.kl.CQ())) { return kh.kl.CQ(); }
            if (ua.ExistsInString(kh.kl.Cq())) { return kh.kl.Cq(); }
            if (ua.ExistsInString(kh.kl.CR())) { return kh.kl.CR(); }
            if (ua.ExistsInString(kh.kl.Cr())) { return kh.kl.Cr(); }
            // The AI entries in this block are the same fourteen that IsAnAIBot tests. So any ua
            // for which IsAnAIBot is true gets a label either from this block or from an earlier
            // first-stage hit.
            if (ua.ExistsInString(kh.kl.CS())) { return kh.kl.CS(); }

            // "" equals string.Empty, so the no-match result matches the guard results above. A
            // caller testing with string.IsNullOrEmpty treats rejected input and unmatched input
            // alike.
            return "";
        }

        /// <summary>
        /// Tests ua against the AI list only and returns true on the first hit, so the order of its
        /// lines affects speed but not the answer. It is public and also serves as IsABot's final
        /// fallback, so any change here changes both methods.
        /// </summary>
        public static bool IsAnAIBot(string ua)
        {
            // Repeats the guards of the other two methods, so a direct call with null or a short
            // string returns false without reaching ExistsInString.
            if (string.IsNullOrEmpty(ua))
            {
                return false;
            }

            if (ua.Length <= 3)
            {
                return false;
            }
            // These entries must stay the same set as GetBot's AI block. An entry here without a
            // counterpart there could make IsAnAIBot, and through it IsABot, return true while
            // GetBot returns an empty string for that ua.
            if (ua.ExistsInString(kh.kl.Cm())) { return true; }
            if (ua.ExistsInString(kh.kl.CN())) { return true; }
            if (ua.ExistsInString(kh.kl.CM())) { return true; }
            if (ua.ExistsInString(kh.kl.Cl())) { return true; }
            if (ua.ExistsInString(kh.kl.Cn())) { return true; }
            if (ua.ExistsInString(kh.kl.CO())) { return true; }
            if (ua.ExistsInString(kh.kl.Co())) { return true; }
            if (ua.ExistsInString(kh.kl.CP())) { return true; }
            if (ua.ExistsInString(kh.kl.Cp())) { return true; }
            if (ua.ExistsInString(kh.kl.CQ())) { return true; }
            if (ua.ExistsInString(kh.kl.Cq())) { return true; }
            if (ua.ExistsInString(kh.kl.CR())) { return true; }
            if (ua.ExistsInString(kh.kl.Cr())) { return true; }
            if (ua.ExistsInString(kh.kl.CS())) { return true; }

            // No AI entry matched. When the call comes from IsABot, this means ua matched nothing
            // in either list, and IsABot returns false.
            return false;
        }
    }
}
