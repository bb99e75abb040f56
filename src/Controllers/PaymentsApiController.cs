/*
 * Exposes create, read, update and delete endpoints for payments. The Payment entity itself is
 * bound as the request and response body, with no view-model mapping. Each write is staged on
 * IPaymentService and committed with Savechange.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using calbevel.Models;
using Microsoft.AspNetCore.Authorization;
using calbevel.Services;
using System.Collections.Generic;

namespace calbevel.Controllers
{
    public class PaymentsApiController : ApiBaseController
    {
        private readonly IPaymentService _paymentService;

        public PaymentsApiController(IPaymentService paymentService)
        {
            _paymentService = paymentService;
        }

        [HttpGet]
        [Produces(typeof(IEnumerable<Payment>))]
        public async Task<ActionResult> Index(string term = "", int i = 0, int n = 10)
        {
            // The predicate accepts every payment, so the whole set from GetAll is returned.
            var items = _paymentService.GetAll(c => true);

            return Ok(items);
        }

        [HttpGet("{id}")]
        public async Task<ActionResult<Payment>> Details(string id)
        {
            var payment = _paymentService.GetById(id);

            if (payment == null)
            {
                return NotFound();
            }

            return payment;
        }

        [HttpPut("{id}")]
        public async Task<IActionResult> Edit(string id, Payment payment)
        {
            // Mismatched route and body ids give a 400. Otherwise the body is passed to Update as
            // it is and echoed back after saving.
            if (id != payment.PaymentId)
            {
                return BadRequest();
            }

            _paymentService.Update(payment);

            try
            {
                _paymentService.Savechange();
            }
            catch (DbUpdateException)
            {
                throw;
            }

            return Ok(payment);
        }

        [HttpPost]
        public async Task<ActionResult<Payment>> Create(Payment payment)
        {
            // GenerateId runs before Add, so the payment has its PaymentId by the time
            // CreatedAtAction builds the link below.
            payment.GenerateId();
            _paymentService.Add(payment);

            try
            {
                _paymentService.Savechange();
            }
            catch (DbUpdateException)
            {
                throw;
            }

            // Answers 201 with a link to Details for the new id and the saved payment as the body.
            return CreatedAtAction(nameof(Details), new { id = payment.PaymentId }, payment);
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(string id)
        {
            // Looked up first so that an unknown id answers 404. Remove is then called with the id
            // and committed.
            var payment = _paymentService.GetById(id);
            if (payment == null)
            {
                return NotFound();
            }

            _paymentService.Remove(id);
            _paymentService.Savechange();

            return NoContent();
        }
    }
}
