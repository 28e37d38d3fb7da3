-- advAboUsu: each student's (icodcli) marks in each assessed test (idpruebaevaluable of PruebasEvaluables), with its grade (CalificacionesPredef) and personal goal; id is the identity. The column order matters: an INSERT ... SELECT fills the columns after id without naming them.
CREATE TABLE [dbo].[EvaluacionesAlumnos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NOT NULL,
    [idpruebaevaluable] int NOT NULL,
    [idcalificacion] int NULL,
    [fnota] decimal(18, 4) NULL,
    [notas] nvarchar(max) NULL,
    [dfecha] datetime NULL,
    [idfase] int NULL,
    [idobjetivo] int NULL,
    CONSTRAINT [PK_EvaluacionesAlumnos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
