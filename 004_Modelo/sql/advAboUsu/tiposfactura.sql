-- advAboUsu: the kinds of invoice, by their text code (codigo: F1 the plain invoice, R1-R5 the rectifying ones; a credit note takes R4), with the type's descripcion and, for a rectifying one, its motivo; id is the identity.
CREATE TABLE [dbo].[tiposfactura] (
    [codigo] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    [motivo] nvarchar(255) NULL,
    CONSTRAINT [PK_tiposfactura] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
INSERT INTO [tiposfactura] ([codigo], [descripcion], [motivo]) VALUES (N'F1', N'Factura', N'')
GO
INSERT INTO [tiposfactura] ([codigo], [descripcion], [motivo]) VALUES (N'R1', N'Factura rectificativa (R1)', N'Error fundado en derecho y Art. 80 Uno, Dos y Seis LIVA')
GO
INSERT INTO [tiposfactura] ([codigo], [descripcion], [motivo]) VALUES (N'R2', N'Factura rectificativa (R2)', N'Art. 80 Tres LIVA (concurso de acreedores)')
GO
INSERT INTO [tiposfactura] ([codigo], [descripcion], [motivo]) VALUES (N'R3', N'Factura rectificativa (R3)', N'Art. 80 Cuatro LIVA (créditos incobrables)')
GO
INSERT INTO [tiposfactura] ([codigo], [descripcion], [motivo]) VALUES (N'R4', N'Factura rectificativa (R4)', N'Resto de causas')
GO
INSERT INTO [tiposfactura] ([codigo], [descripcion], [motivo]) VALUES (N'R5', N'Factura rectificativa (R5)', N'Rectificación de facturas simplificadas')
GO
