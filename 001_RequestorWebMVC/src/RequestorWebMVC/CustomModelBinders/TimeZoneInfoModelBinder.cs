/*
 * Binds a TimeZoneInfo from the posted field named after the model plus ".TimeZoneId" by looking
 * that id up among the system time zones. The nested provider hands MVC this binder, resolved
 * through the dependency resolver, only for TimeZoneInfo targets.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.CustomModelBinders {
    public class TimeZoneInfoModelBinder : IModelBinder {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext) {
            var vpRes = bindingContext.ValueProvider.GetValue(bindingContext.ModelName + ".TimeZoneId") as ValueProviderResult;
            // Storing the raw value under the model name lets a redisplayed form keep it even when
            // lookup fails; a missing field gives null with no error.
            bindingContext.ModelState.SetModelValue(bindingContext.ModelName, vpRes);
            if (vpRes == null) return null;
            try {
                return ParseTimeZoneInfo(vpRes.AttemptedValue);
            } catch (Exception ex) {
                // An unknown id makes FindSystemTimeZoneById throw, and that exception becomes the
                // model error.
                bindingContext.ModelState.AddModelError(bindingContext.ModelName, ex);
                return null;
            }
        }

        public class TimeZoneModelBinderProvider : IModelBinderProvider {
            public IModelBinder GetBinder(Type modelType) {
                return modelType == typeof(TimeZoneInfo) ? 
                    DependencyResolver.Current.GetService<TimeZoneInfoModelBinder>() 
                    : null;
            }
        }

        public static TimeZoneInfo ParseTimeZoneInfo(string attemptedValue) {
            return TimeZoneInfo.FindSystemTimeZoneById(attemptedValue);
        }
    }
}
