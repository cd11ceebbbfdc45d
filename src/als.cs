using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shared static game state. Statics are not reset by scene loads, so these values carry over
/// between scenes.
/// </summary>
public class als : MonoBehaviour {
	/// <summary>
	/// Fixed at 40 slots, so an index outside 0..39 throws.
	/// </summary>
	public static int[] kills = new int[40];
	public static float ep = 15f;
	public static float dstc; //player_dands用距離格納場所
	public static float hidstc; //player_dands用最長距離格納場所
	/// <summary>
	/// While true, camerasys stops the camera at endposi and timeattack stops counting.
	/// </summary>
	public static bool ending; //エンディング一時中断用
	public static bool bsapr;
	public static float endposi; //エンディング時のカメラの終了位置
	public static bool haahaa; //エフェクトを出すだけ
	public static Vector3 pow; //プレイヤーのブラックホール吸引力
	public static float grav; //プレイヤーの重力
	public static float sp; //プレイヤーの機動力
	public static float spmax; //機動力の上限値
	public static int blt_n; //strgeに渡す値
	public static int blt_max; //弾限数
	public static guage_actkarma gkr; //アクションのゲージ
	/// <summary>
	/// The run timer only advances while this is 1 or more.
	/// </summary>
	public static float plrhp; //プレイヤーの体力最小数値
	public static float plrhp_max; //プレイヤーの体力最大数値
	public static Vector3 pvec;
	public static float crcl; //プレイヤーのレーダーの半径
	public static bool brave; //勇者状態
	public static bool atk; //攻撃可能か
	public static bool tkl; //ブレイク中か
	public static Transform plrt;
	public static bool brvout; //勇者状態 枠反転用
	public static player plrm;
	public static int spncnt; //スポーンが出現する回数
	public static int spnmuki; //変異体の取出用
	/// <summary>
	/// timeattack adds unscaled seconds here every counted frame.
	/// </summary>
	public static float tmak; //プレイ時間取出用
	public static int krmnum; //カルマの種別
	public static int alkrm; //カルマ値の取出
	public static int livp; //ライフ分裂数
	public static int dthp; //ダウンゲージ
	public static int mecp; //トゲ分裂数
	public static int soulmind; //着弾時の思考分岐
	public static int g_slmn;
	public static int diff; //難易度
	public static int lvl;
	public static float ctime; //コンボタイム
	public static float combo; //コンボ数
	public static float maxcb; //最大コンボ数
	public static float precmb; //プレイ中一時的な最大コンボ数
	public static int eatnum; //自爆コンボ数
	public static float eattime; //自爆待機時間
	public static int eatmax;
	public static float knkp;
	public static int akp;
	public static float blzp; //ランス効果変更用
	public static float rngp; //ランス効果変更用
	public static int agvp; //ランス効果変更用
	public static float chnrng; //ランス範囲変更用
	public static bool[] sk_act; //アクションスロット間管理
	public static float [] skl_n;
	public static float dark_y; //放射効果範囲
	public static float bgmmax; //音量調整
	/// <summary>
	/// se_contollrer sets volume to 1 + semax each frame.
	/// </summary>
	public static float semax; //音量調整
	public static float qua;
	public static float shd; //影出し
	public static int dcounter; //自動防御値
	/// <summary>
	/// 1 is low-spec mode: lights are removed and nrm materials are swapped in. 0 leaves them as
	/// they are.
	/// </summary>
	public static int karui; //軽量化カウント
	public static int sakasa; //上下反転
	/// <summary>
	/// tweetsys uses one hashtag for 0 or 1 and the other for 2.
	/// </summary>
	public static int word; //言語調整
	public static int ap; //ライフ
	public static int adhp; //ライフ強化量の保存
	public static int adblz; //ブレイク強化量の保存
	public static int adcrg; //範囲強化量の保存
	public static camerasys cs; //カメラ用
	public static int bnum;
	public static int das;
	public static bool awaker; //自動スリープ防止
	public static int adcounter; //軽量化確認用
}
