/*
 * Declares the completion events for the SOAP client's asynchronous calls, covering tax code,
 * version, authorization, Canada and Quebec form, and weather operations. Each event's add and
 * remove accessors pass its backing field by reference to CombineHandler or RemoveHandler. Both
 * helpers use an optimistic retry loop: read the field, build the new delegate, and store it only
 * if the field still holds what was read; otherwise they retry from the newer value. Handlers can
 * therefore be attached and detached from several threads at once without a lock and without
 * losing changes.
 */
namespace Syvetix.TalreVia.com.syvetix.www1
{
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class GSService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Adds value to the invocation list held in field. The casts through object let a
        /// class-constrained T be handled as a Delegate, so a T that is not a delegate type fails
        /// with InvalidCastException. Delegate.Combine returns the other operand when one side is
        /// null, so the first handler added becomes the field's value.
        /// </summary>
        private static void CombineHandler<T>(ref T field, T value) where T : class {
            T current = field;
            T previous;
            do {
                previous = current;
                // Example: the field is null and h is added, so combined is h. If another thread
                // stored g before the swap, CompareExchange returns g, the loop repeats with
                // previous = g, and the result is g followed by h.
                T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
                // The store happens only if field still holds previous, and CompareExchange
                // returns what it actually found. The loop ends only when that is previous by
                // reference, which means this thread's value was written.
                current = System.Threading.Interlocked.CompareExchange<T>(ref field, combined, previous);
            } while ((object)current != (object)previous);
        }
        
        /// <summary>
        /// Mirrors CombineHandler for unsubscribing, using the same compare-and-retry loop.
        /// </summary>
        private static void RemoveHandler<T>(ref T field, T value) where T : class {
            T current = field;
            T previous;
            do {
                previous = current;
                // Delegate.Remove drops the last occurrence of value's invocation list. It returns
                // previous unchanged when value is absent, so the swap then changes nothing.
                // Removing the only handler yields null, and the field goes back to empty.
                T reduced = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
                current = System.Threading.Interlocked.CompareExchange<T>(ref field, reduced, previous);
            } while ((object)current != (object)previous);
        }
        
        /// <summary>
        /// Every event below follows this same pattern, each with its own backing field.
        /// </summary>
        public event AllowGSLBetaRegistrationCompletedEventHandler AllowGSLBetaRegistrationCompleted {
            add { CombineHandler(ref md, value); }
            remove { RemoveHandler(ref md, value); }
        }
        
        public event GetGSLocalTaxCodesChangedSinceCompletedEventHandler GetGSLocalTaxCodesChangedSinceCompleted {
            add { CombineHandler(ref me, value); }
            remove { RemoveHandler(ref me, value); }
        }
        
        public event GetGSLocalTaxCodeRowCompletedEventHandler GetGSLocalTaxCodeRowCompleted {
            add { CombineHandler(ref mg, value); }
            remove { RemoveHandler(ref mg, value); }
        }
        
        public event GetGSLocalTaxCodeRowChangedSinceCompletedEventHandler GetGSLocalTaxCodeRowChangedSinceCompleted {
            add { CombineHandler(ref mh, value); }
            remove { RemoveHandler(ref mh, value); }
        }
        
        public event GetGSLocalTaxCodeRowFilteredChangedSinceCompletedEventHandler GetGSLocalTaxCodeRowFilteredChangedSinceCompleted {
            add { CombineHandler(ref mi, value); }
            remove { RemoveHandler(ref mi, value); }
        }
        
        public event Test5CompletedEventHandler Test5Completed {
            add { CombineHandler(ref mj, value); }
            remove { RemoveHandler(ref mj, value); }
        }
        
        public event Hello20CompletedEventHandler Hello20Completed {
            add { CombineHandler(ref mk, value); }
            remove { RemoveHandler(ref mk, value); }
        }
        
        public event WebServiceVersionCompletedEventHandler WebServiceVersionCompleted {
            add { CombineHandler(ref ml, value); }
            remove { RemoveHandler(ref ml, value); }
        }
        
        public event LogSqlServerVersionCompletedEventHandler LogSqlServerVersionCompleted {
            add { CombineHandler(ref mm, value); }
            remove { RemoveHandler(ref mm, value); }
        }
        
        public event GetMinimumRequiredGPVersionCompletedEventHandler GetMinimumRequiredGPVersionCompleted {
            add { CombineHandler(ref mn, value); }
            remove { RemoveHandler(ref mn, value); }
        }
        
        public event ThrowExceptionCompletedEventHandler ThrowExceptionCompleted {
            add { CombineHandler(ref mo, value); }
            remove { RemoveHandler(ref mo, value); }
        }
        
        public event GetGarCalculationErrorResolutionStepsCompletedEventHandler GetGarCalculationErrorResolutionStepsCompleted {
            add { CombineHandler(ref mp, value); }
            remove { RemoveHandler(ref mp, value); }
        }
        
        public event IsInHouseCompletedEventHandler IsInHouseCompleted {
            add { CombineHandler(ref mq, value); }
            remove { RemoveHandler(ref mq, value); }
        }
        
        public event GetAuthorizedSpecInfos2CompletedEventHandler GetAuthorizedSpecInfos2Completed {
            add { CombineHandler(ref mr, value); }
            remove { RemoveHandler(ref mr, value); }
        }
        
        public event CreateSerenicAuthorizationCompletedEventHandler CreateSerenicAuthorizationCompleted {
            add { CombineHandler(ref ms, value); }
            remove { RemoveHandler(ref ms, value); }
        }
        
        public event CreateAxaptaAuthorizationCompletedEventHandler CreateAxaptaAuthorizationCompleted {
            add { CombineHandler(ref mt, value); }
            remove { RemoveHandler(ref mt, value); }
        }
        
        public event GetCanadaFormsCompletedEventHandler GetCanadaFormsCompleted {
            add { CombineHandler(ref mu, value); }
            remove { RemoveHandler(ref mu, value); }
        }
        
        public event GetCanadaMetaFileCompletedEventHandler GetCanadaMetaFileCompleted {
            add { CombineHandler(ref mv, value); }
            remove { RemoveHandler(ref mv, value); }
        }
        
        public event GetCanadaFormSpecCompletedEventHandler GetCanadaFormSpecCompleted {
            add { CombineHandler(ref mw, value); }
            remove { RemoveHandler(ref mw, value); }
        }
        
        public event GetCanadaEFilerCompletedEventHandler GetCanadaEFilerCompleted {
            add { CombineHandler(ref mx, value); }
            remove { RemoveHandler(ref mx, value); }
        }
        
        public event GetCanadaSchemasCompletedEventHandler GetCanadaSchemasCompleted {
            add { CombineHandler(ref my, value); }
            remove { RemoveHandler(ref my, value); }
        }
        
        public event GetQuebecSchemasCompletedEventHandler GetQuebecSchemasCompleted {
            add { CombineHandler(ref mz, value); }
            remove { RemoveHandler(ref mz, value); }
        }
        
        public event GetCanadaAuthorizationCompletedEventHandler GetCanadaAuthorizationCompleted {
            add { CombineHandler(ref na, value); }
            remove { RemoveHandler(ref na, value); }
        }
        
        public event DebugGetWeather4CompletedEventHandler DebugGetWeather4Completed {
            add { CombineHandler(ref nb, value); }
            remove { RemoveHandler(ref nb, value); }
        }
        
        public event DebugGetWeather2CompletedEventHandler DebugGetWeather2Completed {
            add { CombineHandler(ref nc, value); }
            remove { RemoveHandler(ref nc, value); }
        }

        public event GetWeatherCompletedEventHandler GetWeatherCompleted {
            add { CombineHandler(ref ne, value); }
            remove { RemoveHandler(ref ne, value); }
        }
    }
}
