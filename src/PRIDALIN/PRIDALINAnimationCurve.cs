using System;
using UnityEngine;

namespace PRIDALIN {
    [Serializable]
    public class PRIDALINAnimationCurve {


        public AnimationCurve Curve_X;
        public AnimationCurve Curve_Y;
        public AnimationCurve Curve_Z;


        /// <summary>
        /// 无参构造函数，会初始化一个从(0,0)到(1,1)的线性曲线组
        /// </summary>
        public PRIDALINAnimationCurve() {

            // Two keys give a straight ramp from (0,0) to (1,1).
            Keyframe[] keys = new Keyframe[2];

            keys[0] = new Keyframe(0f, 0f);
            keys[1] = new Keyframe(1f, 1f);

            // Each axis gets its own AnimationCurve built from the shared key array.
            Curve_X = new AnimationCurve(keys);
            Curve_Y = new AnimationCurve(keys);
            Curve_Z = new AnimationCurve(keys);
        }
        /// <summary>
        /// 参数化构造函数，会将每条曲线都初始化
        /// </summary>
        /// <param name="curve">曲线</param>
        public PRIDALINAnimationCurve(AnimationCurve curve) {

            // Each axis gets its own copy of the curve, so a later change to one axis leaves the
            // other two as they are.
            Curve_X = curve;
            Curve_Y = new AnimationCurve(curve.keys);
            Curve_Z = new AnimationCurve(curve.keys);

            //防止配置文件里的关键帧状态不合格
            GeneralExtension.CorrectThePRIDALINCurve(this);
        }



    }
}
